/*
 * Backs the settings screen: Start loads saved lives, bombs and display flags into static
 * GameManager fields and restores or saves audio volumes, and each button writes one setting both
 * to GameManager and to PlayerPrefs so it survives restarts. Slider volumes go to an AudioMixer in
 * decibels. Leaving sets the animator's goBack flag and loads the main menu 0.75 s later.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class OptionsMenu : MonoBehaviour
{
    [SerializeField] AudioMixer myMixer;
    [SerializeField] Slider musicSlider, SFXSlider;
    [SerializeField] Button back;
    [SerializeField] GameObject back2;

    private Animator animationPlayer;



    public void backBtn()
    {
        // Invoke is scheduled first; the scene changes after 0.75 s while the goBack animation
        // plays.
        Invoke("goMainMenu", .75f);
        animationPlayer.SetBool("goBack", true);
    }

    public void goMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    private void Start()
    {
        // Defaults when nothing is saved: 2 lives, 3 bombs, FPS and version display on.
        animationPlayer = GetComponent<Animator>();
        GameManager.starterLives = PlayerPrefs.GetInt("startedLives", 2);
        GameManager.starterBombs = PlayerPrefs.GetInt("startedBombs", 3);
        GameManager.displayFps = PlayerPrefs.GetInt("fpsOption", 1); // will be 0 or 1
        GameManager.displayVer = PlayerPrefs.GetInt("verOption", 1);

        // Only musicVolume is tested; loadVolume then also reads SFXVolume, which the else branch
        // saves together with it on first run.
        if (PlayerPrefs.HasKey("musicVolume"))
        {
            loadVolume();
        }
        else
        {
            // First run: apply the sliders' current values and save them.
            SetMusicVolume();
            SetSFXVolume();
        }
    }

    private void Update()
    {
        if (Input.GetButtonDown("Back"))
        {
            Invoke("goMainMenu", .75f);
            animationPlayer.SetBool("goBack", true);
        }
        if (EventSystem.current.currentSelectedGameObject == null)
        {
            back.Select();
            // Restores focus to the back button when nothing is selected.
            EventSystem.current.SetSelectedGameObject(back2);
        }
    }

    public void fpsOn()
    {
        GameManager.displayFps = 1;
        PlayerPrefs.SetInt("fpsOption", GameManager.displayFps);
    }
    public void fpsOff()
    {
        GameManager.displayFps = 0;
        PlayerPrefs.SetInt("fpsOption", GameManager.displayFps);
    }

    public void verOn()
    {
        GameManager.displayVer = 1;
        PlayerPrefs.SetInt("verOption", GameManager.displayVer);
    }
    public void verOff()
    {
        GameManager.displayVer = 0;
        PlayerPrefs.SetInt("verOption", GameManager.displayVer);
    }


    public void lowGraphics()
    {
        // The index picks a level from the project's Quality list, 0 being the first entry.
        QualitySettings.SetQualityLevel(0);
    }

    public void mediumGraphics()
    {
        QualitySettings.SetQualityLevel(1);
    }

    public void highGraphics()
    {
        QualitySettings.SetQualityLevel(2);
    }

    public void fullscreenOn()
    {
        Screen.fullScreen = true;
    }

    public void fullscreenOff()
    {
        Screen.fullScreen = false;
    }

    public void SetMusicVolume()
    {
        float volume = musicSlider.value;
        // Converts the linear slider value to decibels: 1 gives 0 dB, 0.5 about -6 dB, 0.1 gives
        // -20 dB, and 0 gives negative infinity because Log10(0) is.
        myMixer.SetFloat("music", Mathf.Log10(volume) * 20);
        PlayerPrefs.SetFloat("musicVolume", volume);
    }
    public void SetSFXVolume()
    {
        float volume = SFXSlider.value;
        myMixer.SetFloat("SFX", Mathf.Log10(volume) * 20);
        PlayerPrefs.SetFloat("SFXVolume", volume);
    }

    void loadVolume()
    {
        // Reading before applying lets the Set methods pick up the saved values through the
        // sliders and re-save them unchanged.
        musicSlider.value = PlayerPrefs.GetFloat("musicVolume");
        SFXSlider.value = PlayerPrefs.GetFloat("SFXVolume");

        SetMusicVolume();
        SetSFXVolume();
    }

    /// <summary>
    /// Each lives option sets both the starting value and the current GameManager.Lives, then saves
    /// the starting value.
    /// </summary>
    public void zeroLives()
    {
        GameManager.starterLives = 0;
        GameManager.Lives = GameManager.starterLives;
        PlayerPrefs.SetInt("startedLives", GameManager.starterLives);
    }

    public void oneLives()
    {
        GameManager.starterLives = 1;
        GameManager.Lives = GameManager.starterLives;
        PlayerPrefs.SetInt("startedLives", GameManager.starterLives);
    }

    public void twoLives()
    {
        GameManager.starterLives = 2;
        GameManager.Lives = GameManager.starterLives;
        PlayerPrefs.SetInt("startedLives", GameManager.starterLives);
    }

    public void threeLives()
    {
        GameManager.starterLives = 3;
        GameManager.Lives = GameManager.starterLives;
        PlayerPrefs.SetInt("startedLives", GameManager.starterLives);
    }

    public void fourLives()
    {
        GameManager.starterLives = 4;
        GameManager.Lives = GameManager.starterLives;
        PlayerPrefs.SetInt("startedLives", GameManager.starterLives);
    }

    /// <summary>
    /// The bomb options follow the same pattern with Bombs, from 0 to 3.
    /// </summary>
    public void zeroBombs()
    {
        GameManager.starterBombs = 0;
        GameManager.Bombs = GameManager.starterBombs;
        PlayerPrefs.SetInt("startedBombs", GameManager.starterBombs);
    }

    public void oneBombs()
    {
        GameManager.starterBombs = 1;
        GameManager.Bombs = GameManager.starterBombs;
        PlayerPrefs.SetInt("startedBombs", GameManager.starterBombs);
    }

    public void twoBombs()
    {
        GameManager.starterBombs = 2;
        GameManager.Bombs = GameManager.starterBombs;
        PlayerPrefs.SetInt("startedBombs", GameManager.starterBombs);
    }

    public void threeBombs()
    {
        GameManager.starterBombs = 3;
        GameManager.Bombs = GameManager.starterBombs;
        PlayerPrefs.SetInt("startedBombs", GameManager.starterBombs);
    }

}
