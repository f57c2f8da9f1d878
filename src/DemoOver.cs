/*
 * Handles the end-of-demo screen: keeps a UI element focused for keyboard or pad navigation, opens
 * a community invite page, and returns to the main menu after restarting the menu music and
 * clearing game and score data.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class DemoOver : MonoBehaviour
{
    private MusicManager audioManager;
    private GameManager gameManager;
    private ScoreManager scoreManager;

    void Awake()
    {
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();
        gameManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        scoreManager = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // If focus is lost, the scene's first selected object gets it back.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            Debug.Log("Reselecting first input");
            EventSystem.current.SetSelectedGameObject(EventSystem.current.firstSelectedGameObject);
        }

    }

    public void serverButton()
    {
        Application.OpenURL("https://discord.gg/EXAMPLE");
    }

    public void gotoMenu()
    {
        // LoadScene takes effect at frame end, so the resets below still run on the managers found
        // in Awake.
        SceneManager.LoadScene("MainMenu");
        audioManager.musicSource.clip = audioManager.background;
        audioManager.musicSource.Play();
        gameManager.resetData();
        scoreManager.resetScore();
        scoreManager.UpdateScore(0);
    }
}
