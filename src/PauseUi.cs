/*
 * Toggles a pause menu on Escape by showing the panel and setting Time.timeScale to 0, and undoes
 * both on Resume. The static gameIsPaused flag is shared, and pausing is refused while a dialogue
 * has frozen the game or the continue screen is up. quitMenu clears run data and returns to the
 * main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PauseUi : MonoBehaviour
{
    public static bool gameIsPaused = false;

    public GameObject pauseMenuUI;

    [SerializeField] Button resumeButton;
    [SerializeField] GameObject resumeButton2;


    private GameManager gameManager;
    private ScoreManager scoreManage;

    private void Start()
    {
        resumeButton.Select();
        gameManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (gameIsPaused)
            {
                Resume();
            }else if(DialogueTrigger.gameIsFrozen == true || ContinueScreen.isOn == true)
            {
                print("cannot pause");
            }
            else
            {
                Pause();
            }
        }
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            resumeButton.Select();
            Debug.Log("Reselecting first input");
            EventSystem.current.SetSelectedGameObject(resumeButton2);
        }
    }

    public void Resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        gameIsPaused = false;
        // Clearing selection here lets Update's check put focus back on the resume button next
        // frame.
        EventSystem.current.SetSelectedGameObject(null);
    }

    public void quitMenu()
    {
        // Time scale survives scene loads, so it is restored before leaving or the menu would load
        // frozen.
        Time.timeScale = 1f;
        gameManager.resetData();
        scoreManage.resetScore();
        scoreManage.UpdateScore(0);
        // Static flag reset so the next gameplay scene does not start as paused.
        gameIsPaused = false;
        Destroy(GameObject.Find("LevelInfo"));
        Destroy(GameObject.Find("DontDelete"));
        Destroy(GameObject.Find("GameManager"));
        
        SceneManager.LoadScene("MainMenu");
    }

    void Pause()
    {
        pauseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        gameIsPaused = true;
    }
}
