using UnityEngine;
using UnityEngine.SceneManagement;

public class BonusUi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Sets a static flag, so it stays on across scene loads until something resets it.
    /// </summary>
    public void cheatsBtn()
    {
        GameManager.cheatsOn = true;
    }

    public void backBtn()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
