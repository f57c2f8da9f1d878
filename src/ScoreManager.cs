/*
 * Keeps a static running score and per-character high scores in PlayerPrefs. UpdateScore adds
 * points and redraws the score label. HighScoreUpdate runs at Start and every frame, saving the
 * score under the current playerId's key whenever it beats the stored value, then redrawing the
 * high-score label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// Static, so the score is shared by all instances and carries across scene loads until
    /// resetScore.
    /// </summary>
    public static int score;
    public TMP_Text scoreText;
    public TMP_Text highscoreText;
    public void resetScore()
    {
        score = score - score;
        score = 0;
    }
    public void Start()
    {  
        //assigning my plyaer pref
        HighScoreUpdate();  
    }

    private void Update()
    {
        HighScoreUpdate();
    }

    public void UpdateScore(int points)
    {
        score = score + points;
        if (GameManager.cheatsOn == false)
        {
            // Zero-padded to seven digits: a score of 1234 shows as Score: 0001234.
            scoreText.text = "Score: " + score.ToString("0000000");
        }
        else
        {
            scoreText.text = "Score: Yeah Bro using cheats";
        }
    }

    public void HighScoreUpdate()
    {
        if (GameManager.playerId == 1)
        {
            //if my player pref exists
            if (PlayerPrefs.HasKey("SavedHighScore"))
            {
                if (score > PlayerPrefs.GetInt("SavedHighScore"))
                {
                    PlayerPrefs.SetInt("SavedHighScore", score);
                }
            }
            else
            {
                PlayerPrefs.SetInt("SavedHighScore", score);
            }
        }
        if (GameManager.playerId == 2)
        {
            //if my player pref exists
            if (PlayerPrefs.HasKey("SavedHighScoreRemed"))
            {
                if (score > PlayerPrefs.GetInt("SavedHighScoreRemed"))
                {
                    PlayerPrefs.SetInt("SavedHighScoreRemed", score);
                }
            }
            else
            {
                PlayerPrefs.SetInt("SavedHighScoreRemed", score);
            }
        }
        // playerId 2 reads the Remed key; every other id reads SavedHighScore, which is written
        // only for id 1, and a missing key reads as 0.
        highscoreText.text = "HighScore: " + PlayerPrefs.GetInt(GameManager.playerId == 2 ? "SavedHighScoreRemed" : "SavedHighScore").ToString("0000000");
    }
}
