/*
 * Shows end-of-run totals read from static GameManager and ScoreManager fields, mapping difficulty
 * 1 to 4 onto Easy, Normal, Hard and Berzerk. Submit returns to the main menu after resetting game
 * and score data and destroying the objects kept between scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class Results : MonoBehaviour
{
    [SerializeField] TMP_Text totalKills;
    [SerializeField] TMP_Text totalDoors;
    [SerializeField] TMP_Text gameCompletion;
    [SerializeField] TMP_Text diffUsed;
    [SerializeField] TMP_Text bombsUsed;
    [SerializeField] TMP_Text totalScore;

    private GameManager gameManager;
    private ScoreManager scoreManage;

    private void Awake()
    {
        gameManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }
    // Start is called before the first frame update
    void Start()
    {
        totalKills.text = "Total Kills: " + GameManager.totalEnemiesKilled.ToString();
        totalDoors.text = "Total Doors Open: " + GameManager.doorsOpentotal.ToString();

        // A difficulty outside 1..4 leaves the label with whatever text it had in the scene.
        if (GameManager.difficulty == 1)
        {
            diffUsed.text = "Difficulty: Easy";
        }else if(GameManager.difficulty == 2)
        {
            diffUsed.text = "Difficulty: Normal";
        }
        else if (GameManager.difficulty == 3)
        {
            diffUsed.text = "Difficulty: Hard";
        }else if (GameManager.difficulty == 4)
        {
            diffUsed.text = "Difficulty: Berzerk";
        }

        bombsUsed.text = "Bombs Used: " + GameManager.bombsNum.ToString();

        totalScore.text = "Total Score: " + ScoreManager.score.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Submit"))
        {
            // The load happens at frame end, so the resets and destroys below still run in this
            // scene first.
            SceneManager.LoadScene("MainMenu");
            gameManager.resetData();
            scoreManage.resetScore();
            scoreManage.UpdateScore(0);

            // LevelInfo.instance must be set here, or this line throws before the next two
            // destroys run.
            Destroy(LevelInfo.instance.gameObject);
            Destroy(GameObject.Find("DontDelete"));
            Destroy(GameObject.Find("GameManager"));
        }
    }
}
