/*
 * Continue prompt for the player found as playerBH. It counts down from 10 on screen and shows the
 * game-over screen when the count reaches zero or the player declines. On accept it restores lives
 * and bombs, revives the player and resets the score. The countdown is frame-driven: cdTimer drops
 * by one per Update, and every 200 frames one is taken off countDown.
 */
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class ContinueBH : MonoBehaviour
{
    [SerializeField] private TMP_Text countdownText;
    [SerializeField] private int countDown = 10;
    [SerializeField] private int cdTimer = 200;
    public GameObject continueScreen;
    public GameObject gameoverScreen;
    private bool onetime = false;
    private bool twotime;
    [SerializeField] private Button continuebtn;
    [SerializeField] private GameObject continuebtn2;
    private BH_Movement bhThing;
    public ScoreManager scoreManager;

    private void Awake()
    {
        bhThing = GameObject.Find("playerBH").GetComponent<BH_Movement>();
        scoreManager = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    void Start()
    {
        twotime = false;
        continuebtn.Select();
    }

    void Update()
    {
        // Clicking empty space clears the UI selection, and reselecting continuebtn2 keeps
        // keyboard and gamepad navigation working.
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            //Select the button you want to have selected after clicking in empty space
            Debug.Log("Reselecting first input");
            EventSystem.current.SetSelectedGameObject(continuebtn2);
        }
        countdownText.text = string.Format("{0}", countDown);
        // Example: at 60 frames per second, 200 frames is about 3.3 seconds, so the full count of
        // 10 lasts about 33 seconds.
        cdTimer--;
        if (cdTimer == 0)
        {
            cdTimer = 200;
            countDown--;
        }
        if (countDown == 0)
        {
            countDown = 0;
            // Pinning cdTimer at 0 means the next decrement takes it to -1, so the equality check
            // above does not fire again and countDown stays at 0. onetime stays false in this
            // class, so the game-over branch repeats each frame.
            cdTimer = 0;

            if (onetime == false)
            {
                GameManager.gameoveristrue = true;
                showGameover();
            }
        }
    }
    public void showScreen()
    {
        continueScreen.SetActive(true);
    }

    private void showGameover()
    {
        gameoverScreen.SetActive(true);
    }

    public void yesBtn()
    {
        GameManager.Lives = GameManager.starterLives;
        GameManager.Bombs = GameManager.starterBombs;
        // continuesUsed is shared through GameManager, and ContinueScreen disables its continue
        // button once it reaches 3.
        GameManager.continuesUsed++;
        gameObject.SetActive(false);
        bhThing.revive();
        scoreManager.resetScore();
        scoreManager.UpdateScore(0);
        // Restores the full count for the next time the screen is shown.
        countDown = 10;
    }

    public void noBtn()
    {
        GameManager.gameoveristrue = true;
        // Forcing countDown to 0 lets the next Update show the game-over screen, as long as this
        // object is still active.
        countDown = 0;
        scoreManager.HighScoreUpdate();
    }
}
