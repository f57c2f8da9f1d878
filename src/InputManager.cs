using UnityEngine;

/// <summary>
/// Holds the shoot key as a name string, "z" by default, for other scripts to read. Its own Start
/// and Update do nothing.
/// </summary>
public class InputManager : MonoBehaviour
{
    //this scipt manages the player inputs, allows for the player to have the option to change to keys
    //(not implemented)

    //Data should be held here

    public string shootKey = "z";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
