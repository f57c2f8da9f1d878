/*
 * Stage-select menu: Start resets GameManager.difficulty to 2 each time this object starts, and
 * each public handler loads one stage scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageSelect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameManager.difficulty = 2;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// These scene names must match scenes added to the build settings, or LoadScene fails at
    /// runtime.
    /// </summary>
    public void stage1Tp()
    {
        SceneManager.LoadScene("S1D_main");
    }

    public void stage1TpR()
    {
        SceneManager.LoadScene("S1R_main");
    }

    public void stage2Tp()
    {
        SceneManager.LoadScene("S2D_main");
    }

    public void stage3Tp()
    {
        SceneManager.LoadScene("S3D_main");
    }

    public void stage4Tp()
    {
        SceneManager.LoadScene("S4D_main");
    }

    public void stage5TpR()
    {
        SceneManager.LoadScene("S5R_main");
    }
}
