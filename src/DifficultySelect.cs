/*
 * Runs the difficulty menu: each frame it shows a description for whichever button has focus,
 * plays a navigation sound on up/down, and returns to the main menu on Back. The four select
 * methods store a level from 1 (Easy) to 4 (Berzerk) in the static GameManager.difficulty, which
 * the results screen later turns back into a name, then load character select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.EventSystems;

public class DifficultySelect : MonoBehaviour
{
    /// <summary>
    /// Last non-null selection, kept so the description stays when focus drops to nothing.
    /// </summary>
    private GameObject currentSelected;
    [SerializeField] TMP_Text diffText;
    [SerializeField] AudioSource nav;
    [SerializeField] AudioSource startSound;
    [SerializeField] AudioSource berzerkStart;

    void Update()
    {
        if (EventSystem.current.currentSelectedGameObject != null) currentSelected = EventSystem.current.currentSelectedGameObject;

        // Matching is by GameObject name, so a renamed button in the scene no longer changes the
        // text.
        if (currentSelected.name == "Easy")
        {
            diffText.text = "Meant for those who are new to the game. A way to learn and study how the game works or to practice before moving up a difficulty.";
            diffText.fontSize = 36;
        }
        else if (currentSelected.name == "Normal")
        {
            diffText.text = "Meant for a casual and fun run of the game. Good for those who feel comfortable with the basics. Neither easy or difficult.";
            diffText.fontSize = 36;
        }
        else if (currentSelected.name == "Hard")
        {
            diffText.text = "For those who know everything about the game and are craving for a challenge. Enemies start to become aggresive and more dangerous.";
            diffText.fontSize = 36;
        }
        else if (currentSelected.name == "Berzerk")
        {
            diffText.text = "For those who think the game is still easy on Hard. Enemies become blood thirsty and stages become more dangerous. The journey becomes an unforgiving nightmare and pulls its punches to make sure you fail. Goodluck...";
            // The Berzerk text is longer, so it uses a smaller font to fit.
            diffText.fontSize = 34;
        }

        if (Input.GetButtonDown("Back"))
        {
            SceneManager.LoadScene("MainMenu");
        }
        // Sound only; this code does not move the focus.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            nav.Play();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            nav.Play();
        }
    }

    public void easySelect()
    {
        GameManager.difficulty = 1;
        startSound.Play();
        SceneManager.LoadScene("CharacterSelect");
        
    }

    public void normalSelect()
    {
        GameManager.difficulty = 2;
        startSound.Play();
        SceneManager.LoadScene("CharacterSelect");
    }

    public void hardSelect()
    {
        GameManager.difficulty = 3;
        startSound.Play();
        SceneManager.LoadScene("CharacterSelect");
    }

    public void berzerkSelect()
    {
        GameManager.difficulty = 4;
        startSound.Play();
        SceneManager.LoadScene("CharacterSelect");
    }

}
