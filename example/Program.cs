using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does Unity's part for the game's first scene, the passcode screen. Each typed line is
// submitted as the passcode, as the screen's OK button does, then a frame runs and the scene is printed.
public static class Program
{
    public static void Main()
    {
        Host.Reset();
        PASSCODE passcode = null;
        InputField field = null;
        Host.Scene("PASSCODE", () =>
        {
            GameObject screen = new GameObject("Passcode");
            field = screen.AddComponent<InputField>();
            passcode = screen.AddComponent<PASSCODE>();
        });
        Host.Open("PASSCODE");
        Host.Frame();
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + " (type the passcode)");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            field.text = line;
            passcode.CheckPassword();
            Host.Frame();
            Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
            if (SceneManager.GetActiveScene().name != "PASSCODE") break;
        }
    }
}
