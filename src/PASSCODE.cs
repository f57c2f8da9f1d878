using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class PASSCODE : MonoBehaviour
{
    private InputField password;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an InputField on the same GameObject.
        password = GetComponent<InputField>();
    }

    /// <summary>
    /// Exact, case-sensitive match of the field text. Anything else does nothing.
    /// </summary>
    public void CheckPassword()
    {
        if(password.text == "<PASSCODE_PLACEHOLDER>")
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
