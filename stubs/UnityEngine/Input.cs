// Stand-in for Unity's legacy Input class, KeyCode, the project's InputManager buttons and the
// Input System package's InputAction (not Unity's code). Keys are pressed through the Host API.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// These members and their numbers differ from Unity's KeyCode, which has many more keys and
    /// numbers such as 97 for A, so casting an integer gives a different key than it would in
    /// Unity.
    /// </summary>
    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow,
        LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressing = new HashSet<KeyCode>(), releasing = new HashSet<KeyCode>();
        static Dictionary<string, List<KeyCode>> buttons;

        // A key let go and pressed again before the next frame is pressed anew.
        internal static void Press(KeyCode k) { if (releasing.Remove(k)) held.Remove(k); pressing.Add(k); }
        internal static void Release(KeyCode k) { releasing.Add(k); pressing.Remove(k); }
        internal static void BeginFrame()
        {
            foreach (KeyCode k in pressing) if (held.Add(k)) down.Add(k);
            foreach (KeyCode k in releasing) if (held.Remove(k)) up.Add(k);
            pressing.Clear();
            releasing.Clear();
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pressing.Clear(); releasing.Clear(); }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetButtonDown(string buttonName) { return Button(buttonName).Exists(down.Contains); }

        static List<KeyCode> Button(string name)
        {
            if (buttons == null) buttons = ReadInputManager();
            if (!buttons.TryGetValue(name, out List<KeyCode> keys))
                throw new ArgumentException("Input Button " + name + " is not setup.");
            return keys;
        }

        // Reads the axes of ProjectSettings/InputManager.asset, found from the working folder upwards.
        static Dictionary<string, List<KeyCode>> ReadInputManager()
        {
            Dictionary<string, List<KeyCode>> result = new Dictionary<string, List<KeyCode>>();
            string path = null;
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null && path == null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "ProjectSettings", "InputManager.asset")))
                        path = Path.Combine(d.FullName, "ProjectSettings", "InputManager.asset");
            if (path == null) return result;
            List<KeyCode> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (colon < 0) continue;
                string key = line.Substring(0, colon).Trim(), value = line.Substring(colon + 1).Trim();
                if (key == "m_Name")
                {
                    if (!result.TryGetValue(value, out current)) result[value] = current = new List<KeyCode>();
                }
                else if (current != null && (key == "positiveButton" || key == "altPositiveButton") && value.Length > 0)
                    current.Add(KeyName(value));
            }
            return result;
        }

        internal static KeyCode KeyName(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "return": return KeyCode.Return;
                case "escape": return KeyCode.Escape;
                case "leftshift": return KeyCode.LeftShift;
            }
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }
    }
}

namespace UnityEngine.InputSystem
{
    // An action bound to one keyboard key, such as "<Keyboard>/z"; it answers nothing while disabled
    // (nor ever when bound to another device, such as "<Gamepad>/dpad/left": the host has only keys).
    public class InputAction
    {
        readonly KeyCode key;
        public string name { get; }
        public bool enabled { get; private set; }

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            string k = binding == null || !binding.StartsWith("<Keyboard>/") ? "" : binding.Substring(binding.IndexOf('/') + 1);
            key = k.Length == 0 ? KeyCode.None : Input.KeyName(k);
        }
        public void Enable() { enabled = true; }
        public void Disable() { enabled = false; }
        public bool IsPressed() { return enabled && Input.GetKey(key); }
        public bool WasPressedThisFrame() { return enabled && Input.GetKeyDown(key); }
        public bool WasPerformedThisFrame() { return WasPressedThisFrame(); }
    }
}
