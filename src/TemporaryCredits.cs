/*
 * Credits screen: Start finds the object tagged "Audio" and switches its MusicManager to the
 * credits clip, and button handlers show or hide a thanks panel, return to the main menu, or open
 * external pages in the default browser.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TemporaryCredits : MonoBehaviour
{
	MusicManager audioManager;

    //gameObjects
    [SerializeField]
    private Button thanksBtn, plaibBtn;

    [SerializeField]
    private GameObject thanksScroll;

    // Start is called before the first frame update
    void Start()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();
        audioManager.musicSource.clip = audioManager.credits;
        audioManager.musicSource.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void backBtn()
    {
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Selecting a button moves keyboard and controller focus, so opening and closing the thanks
    /// scroll hands focus between thanksBtn and plaibBtn.
    /// </summary>
    public void viewThanks()
    {
        thanksBtn.Select();
        thanksScroll.SetActive(true);
    }

    public void leaveThanks()
    {
        plaibBtn.Select();
        thanksScroll.SetActive(false);
    }

    public void zalvafen()
    {
        Application.OpenURL("https://contributor-one.example/");
    }

    public void harry()
    {
        Application.OpenURL("https://contributor-two.example/");
    }
    public void welvivia()
    {
        Application.OpenURL("https://contributor-three.example/");
    }
    public void jack()
    {
        Application.OpenURL("https://contributor-four.example/");
    }
    public void koma()
    {
        Application.OpenURL("https://contributor-five.example/");
    }
}
