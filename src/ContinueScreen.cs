/*
 * Continue prompt for the platforming player. It counts down from 10 and shows the game-over
 * screen at zero or when the player declines. On accept it restores lives and bombs, revives the
 * chosen Movement and resets the score. The static isOn flag tells whether the prompt is up. After
 * three continues the accept button is disabled. Timing is frame-based: every 200 Updates take one
 * off countDown.
 */
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using TMPro;

public class ContinueScreen : MonoBehaviour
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
    public ScoreManager scoreManager;
    /// <summary>
    /// Static, so it can be read without a reference to this object. Start and showScreen set it,
    /// and yesBtn clears it.
    /// </summary>
    public static bool isOn;

    private Movement movement; //player script
    private int playerChoose;

    private void Awake()
    {
        // playerId 1 picks the object named player, and any other id picks player2.
        if (GameManager.playerId == 1)
        {
            movement = GameObject.Find("player").GetComponent<Movement>();
        }
        else
        {
            movement = GameObject.Find("player2").GetComponent<Movement>();
        }
        scoreManager = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    void Start()
    {
        twotime = false;
        isOn = true;
        continuebtn.Select();
    }

    void Update()
    {
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            //Select the button you want to have selected after clicking in empty space
            continuebtn.Select();
            Debug.Log("Reselecting first input");
            // This runs after the Select call above, so continuebtn2 is the one left selected.
            EventSystem.current.SetSelectedGameObject(continuebtn2);
        }

        countdownText.text = string.Format("{0}", countDown);
        cdTimer--;
        if (cdTimer == 0)
        {
            cdTimer = 200;
            countDown--;
        }
        if (countDown == 0)
        {
            countDown = 0;
            // Setting cdTimer to 0 makes the next decrement go to -1, so countDown stays at 0.
            // onetime stays false here, so game over is re-signalled every frame.
            cdTimer = 0;


            if (onetime == false)
            {
                GameManager.gameoveristrue = true;
                showGameover();
            }
        }

        // Once exactly three continues have been used, the button component is disabled and
        // continuebtn2 is hidden, leaving only declining or letting the count run out.
        if (GameManager.continuesUsed == 3)
        {
            continuebtn.enabled = false;
            continuebtn2.SetActive(false);
        }
    }

    public void showScreen()
    {
        isOn = true;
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

        // GameManager.continuesUsed is the counter checked in Update for the three-continue limit.
        GameManager.continuesUsed++;
        gameObject.SetActive(false);
        movement.revive();
        scoreManager.resetScore();
        scoreManager.UpdateScore(0);
        // The count is restored for the next showing, and isOn is cleared so the prompt reads as
        // closed.
        countDown = 10;
        isOn = false;
    }

    public void noBtn()
    {
        GameManager.gameoveristrue = true;
        // Forcing countDown to 0 makes the next Update show the game-over screen, provided this
        // object is still active.
        countDown = 0;
        scoreManager.HighScoreUpdate();
    }
}
