/*
 * Runs the main menu: on load it starts the shared background music and shows the version, and
 * each frame it feeds arrow and Z/X presses into two hidden key-sequence checkers, one that opens
 * the stage-select scene and one that shows a popup. Buttons either open popups, which
 * extrastagePopupbtn closes again, or set an animator flag and load the next scene after a
 * one-second Invoke so the animation can play. Focus returns to the start button whenever nothing
 * is selected.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Floats printed by string.Format, so 1, 1, 1 shows as V1.1.1 and a value of 1.5 would show as
    /// 1.5.
    /// </summary>
    public float major = 1f;
    public float minor = 1f;
    public float patch = 1f;

    [SerializeField] TMP_Text versionText;

    [SerializeField] Button start;
    [SerializeField] GameObject start2;
    [SerializeField] Button popup1;
    [SerializeField] Button popup2;
    [SerializeField] Button popup3;
    [SerializeField] GameObject extrastagePopup;
    [SerializeField] GameObject popupDemo;
    [SerializeField] GameObject Lpopup;

    /// <summary>
    /// Progress through Up, Down, Left, Z; at 3 the next Z loads StageSelect.
    /// </summary>
    private int stageselectpass = 0;
    /// <summary>
    /// Progress through Up, Up, Down, Down, Left, Right, Left, Right, Z, X; reaching 10 shows the
    /// popup.
    /// </summary>
    private int konamiCodepass = 0;

    [SerializeField] AudioSource navSound;
    [SerializeField] AudioSource alertSound;
    [SerializeField] AudioSource startSound;

    private Animator animationPlayer;

    private MusicManager audioManager;

    void Awake()
    {
        start.Select();
        Cursor.visible = false;
        // A locked, hidden cursor leaves only keyboard or pad navigation.
        Cursor.lockState = CursorLockMode.Locked;
        animationPlayer = GetComponent<Animator>();
        audioManager = GameObject.FindGameObjectWithTag("Audio").GetComponent<MusicManager>();
    }

    void Start()
    {
        audioManager.musicSource.clip = audioManager.background;
        audioManager.musicSource.Play();
        versionText.text = string.Format("V{0}.{1}.{2}", major, minor, patch);
    }

    private void Update()
    {
        // Both checkers see the same key presses in the same frame, so one Up can advance both.
        levelSelect();
        konamiCode();
        if (Input.GetKeyDown(KeyCode.C))
        {
            SceneManager.LoadScene("TempCredits");
        }
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            start.Select();
            Debug.Log("Reselecting first input");
            EventSystem.current.SetSelectedGameObject(start2);
        }
    }

    public void extraStagebtn()
    {
        alertSound.Play();
        popup1.Select();
        extrastagePopup.SetActive(true);
    }

    public void randomBtns()
    {
        alertSound.Play();
        popup2.Select();
        popupDemo.SetActive(true);
    }

    public void extrastagePopupbtn()
    {
        extrastagePopup.SetActive(false);
        popupDemo.SetActive(false);
        Lpopup.SetActive(false);
        start.Select();
    }

    /// <summary>
    /// Each checked key either advances the step or resets to 0, so the sequence must be typed with
    /// no wrong key between; once at 10, any checked key resets it.
    /// </summary>
    void konamiCode()
    {
        // A third Up in a row resets to 0 rather than staying at 2, so Up, Up, Up, Down does not
        // continue the sequence.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if(konamiCodepass == 0)
            {
                konamiCodepass = 1;
            }
            else if (konamiCodepass == 1)
            {
                konamiCodepass = 2;
            }
            else
            {
                konamiCodepass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (konamiCodepass == 2)
            {
                konamiCodepass = 3;
            }
            else if (konamiCodepass == 3)
            {
                konamiCodepass = 4;
            }
            else
            {
                konamiCodepass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (konamiCodepass == 4)
            {
                konamiCodepass = 5;
            }else if (konamiCodepass == 6)
            {
                konamiCodepass = 7;
            }
            else
            {
                konamiCodepass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (konamiCodepass == 5)
            {
                konamiCodepass = 6;
            }else if (konamiCodepass == 7)
            {
                konamiCodepass = 8;
            }
            else
            {
                konamiCodepass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            if(konamiCodepass == 8)
            {
                konamiCodepass = 9;
            }
            else
            {
                konamiCodepass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.X))
        {
            if (konamiCodepass == 9)
            {
                konamiCodepass = 10;
                Lpopup.SetActive(true);
                popup3.Select();
            }
            else
            {
                konamiCodepass = 0;
            }
        }
    }

    void levelSelect()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            navSound.Play();
            // Up only starts the sequence from 0 and leaves any other step untouched, while Right
            // is not checked at all.
            if(stageselectpass == 0)
            {
                stageselectpass = 1;
            }
        }
        // Down from step 1 advances; from anywhere else it restarts, so Up, Down, Down fails.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            navSound.Play();
            if (stageselectpass == 1)
            {
                stageselectpass = 2;
            }
            else
            {
                stageselectpass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (stageselectpass == 2)
            {
                stageselectpass = 3;
            }
            else
            {
                stageselectpass = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.Z))
        {
            if (stageselectpass == 3)
            {
                SceneManager.LoadScene("StageSelect");
            }
            else
            {
                stageselectpass = 0;
            }
        }
    }

    public void startBtn()
    {
        startSound.Play();
        animationPlayer.SetBool("start", true);
        // One second lets the start animation play before Difficulty loads.
        Invoke("startAnimation", 1f);
    }

    public void bonusBtn()
    {
        SceneManager.LoadScene("Bonus");
    }

    void startAnimation()
    {
        SceneManager.LoadScene("Difficulty");
    }

    public void optionsBtn()
    {
        animationPlayer.SetBool("playOptions", true);
        Invoke("settingsMenu", 1f);
    }

    public void settingsMenu()
    {
        SceneManager.LoadScene("SettingsMenu");
    }

    public void Quitbtn()
    {
        // Application.Quit is ignored in the Editor, so only the log shows there.
        Application.Quit();
        Debug.Log("Closed Game");
    }


}
