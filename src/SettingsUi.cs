/*
 * Runs a settings menu. Button handlers store the chosen starting lives, FPS display, quality
 * level and verOption in fields and in GameManager statics. Update repaints every option button
 * each frame, tinting the selected one pink and the others white, and then writes the values to
 * PlayerPrefs. Start reloads the saved choices over the defaults. Volume takes a separate path:
 * slider values are turned into decibels on the AudioMixer and saved as soon as they change, and
 * backBtn plays an exit animation before loading the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;

public class SettingsUi : MonoBehaviour
{
    /// <summary>
    /// Mixer whose exposed parameters "music" and "SFX" receive the decibel values worked out from
    /// the two sliders.
    /// </summary>
    [SerializeField]
    private AudioMixer myMixer;
    [SerializeField]
    private Slider musicSlider, SFXSlider;

    /// <summary>
    /// fpsBtn is highlighted when fpsOption is 1 and fpsBtn2 when it is 0; verBtn and verBtn2 pair
    /// the same way for verOption 1 and 0.
    /// </summary>
    [SerializeField]
    private Button fpsBtn, fpsBtn2, verBtn, verBtn2;

    /// <summary>
    /// One button per starting-lives choice, numbered by the count it selects; Update tints the one
    /// that matches GameManager.starterLives.
    /// </summary>
    [SerializeField]
    private Button lives0, lives1, lives2, lives3, lives4;

    [SerializeField]
    private Button lowBtn, medBtn, highBtn;

    private Animator animationPlayer;

    /// <summary>
    /// fpsOption and verOption hold 0 or 1, and graphicsOption holds 1 to 3 for low, medium and
    /// high; these defaults count only when PlayerPrefs has no saved key.
    /// </summary>
    public int fpsOption = 1;
    public int verOption = 1;
    public int graphicsOption = 2;
    // Start is called before the first frame update
    void Start()
    {
        animationPlayer = GetComponent<Animator>();

        // Setting 2 first makes it the fallback when "starterLives" has never been saved.
        GameManager.starterLives = 2;
        GameManager.starterLives = PlayerPrefs.GetInt("starterLives", GameManager.starterLives);
        // Only the stored option number is read back; Start makes no QualitySettings call, so this
        // value drives only the highlighting.
        graphicsOption = PlayerPrefs.GetInt("graphics", graphicsOption);
        fpsOption = PlayerPrefs.GetInt("fpsData", fpsOption);
        verOption = PlayerPrefs.GetInt("verData", verOption);
        // The "musicVolume" key alone is taken to mean both volumes were saved; without it, the
        // sliders' current values are applied and saved, which creates the keys for the next
        // launch.
        if (PlayerPrefs.HasKey("musicVolume"))
        {
            loadVolume();
        }
        else
        {
            SetMusicVolume();
            SetSFXVolume();
        }
    }

    /// <summary>
    /// Each lives handler sets both the starting value and the current GameManager.Lives, so the
    /// choice takes effect at once and Update then persists it.
    /// </summary>
    public void zeroLives()
    {
        GameManager.starterLives = 0;
        GameManager.Lives = GameManager.starterLives;
    }
    public void oneLives()
    {
        GameManager.starterLives = 1;
        GameManager.Lives = GameManager.starterLives;
    }

    public void twoLives()
    {
        GameManager.starterLives = 2;
        GameManager.Lives = GameManager.starterLives;
    }
    public void threeLives()
    {
        GameManager.starterLives = 3;
        GameManager.Lives = GameManager.starterLives;
    }

    public void fourLives()
    {
        GameManager.starterLives = 4;
        GameManager.Lives = GameManager.starterLives;
    }

    public void fpsOn()
    {
        fpsOption = 1;
        GameManager.displayFps = 1;
    }

    public void fpsOff()
    {
        fpsOption = 0;
        GameManager.displayFps = 0;
    }

    /// <summary>
    /// Only verOption changes here; it reaches the rest of the game only through the "verData" key
    /// that Update writes.
    /// </summary>
    public void verOn()
    {
        verOption = 1;
    }
    public void verOff()
    {
        verOption = 0;
    }

    /// <summary>
    /// The option number is one higher than the quality level index: low is option 1 and level 0,
    /// medium 2 and 1, high 3 and 2, so this follows the order of levels in the project's quality
    /// settings.
    /// </summary>
    public void lowGraphics()
    {
        graphicsOption = 1;
        QualitySettings.SetQualityLevel(0);
    }

    public void mediumGraphics()
    {
        graphicsOption = 2;
        QualitySettings.SetQualityLevel(1);
    }

    public void highGraphics()
    {
        graphicsOption = 3;
        QualitySettings.SetQualityLevel(2);
    }

    /// <summary>
    /// There is no change detection, so the tints track the current values each frame even when
    /// GameManager.starterLives is changed elsewhere.
    /// </summary>
    void Update()
    {
        // lives
        if (GameManager.starterLives == 1)
        {
            lives1.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            lives0.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives4.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else if (GameManager.starterLives == 2)
        {
            lives2.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            lives0.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives4.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else if (GameManager.starterLives == 3)
        {
            lives3.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            lives0.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives4.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else if (GameManager.starterLives == 4)
        {
            lives4.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            lives0.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else
        {
            // Any starterLives other than 1 to 4, including 0 and negative values, highlights the
            // zero-lives button.
            lives0.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            lives1.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives3.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lives4.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }

        // graphics
        if (graphicsOption == 1)
        {
            // When graphicsOption is outside 1 to 3 no branch runs, and the three buttons keep
            // whatever tint they last had.
            lowBtn.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            medBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            highBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else if (graphicsOption == 2)
        {
            medBtn.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            highBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lowBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else if (graphicsOption == 3)
        {
            highBtn.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            medBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            lowBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }

        // Fps
        if (fpsOption == 0)
        {
            fpsBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            fpsBtn2.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
        }
        else if (fpsOption == 1)
        {
            fpsBtn2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            fpsBtn.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
        }

        //vertical
        verSetting();

        // Saving every frame keeps PlayerPrefs in step with every handler, so no handler has to
        // write its own key.
        PlayerPrefs.SetInt("starterLives", GameManager.starterLives);
        PlayerPrefs.SetInt("graphics", graphicsOption);
        PlayerPrefs.SetInt("fpsData", fpsOption);
        PlayerPrefs.SetInt("verData", verOption);
    }

    void verSetting()
    {
        if (verOption == 1)
        {
            verBtn.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
            verBtn2.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        else if (verOption == 0)
        {
            verBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            verBtn2.GetComponent<Image>().color = new Color32(255, 153, 153, 255);
        }
    }

    /// <summary>
    /// Sets the level directly without touching graphicsOption, so the highlighted button and the
    /// saved "graphics" value do not follow this call.
    /// </summary>
    public void SetQuality(int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
    }

    /// <summary>
    /// Takes the bool from a toggle-style callback; fullscreenOn and fullscreenOff are fixed-value
    /// forms for plain buttons, and this class does not save the fullscreen state.
    /// </summary>
    public void setFUllscreen(bool isFullscreen)
    {
        Screen.fullScreen = isFullscreen;
    }

    public void fullscreenOn()
    {
        Screen.fullScreen = true;
    }

    public void fullscreenOff()
    {
        Screen.fullScreen = false;
    }

    /// <summary>
    /// Turns the linear slider value into decibels as 20 times log10: 1 gives 0 dB, 0.5 about -6 dB
    /// and 0.1 gives -20 dB. The raw slider value, not the decibel figure, is what gets saved.
    /// </summary>
    public void SetMusicVolume()
    {
        float volume = musicSlider.value;
        myMixer.SetFloat("music", Mathf.Log10(volume) * 20);
        PlayerPrefs.SetFloat("musicVolume", volume);
    }

    public void SetSFXVolume()
    {
        float volume = SFXSlider.value;
        myMixer.SetFloat("SFX", Mathf.Log10(volume) * 20);
        PlayerPrefs.SetFloat("SFXVolume", volume);
    }

    /// <summary>
    /// Puts the saved values into the sliders, then calls both setters so the mixer matches them;
    /// the setters save the same values again.
    /// </summary>
    private void loadVolume()
    {
        musicSlider.value = PlayerPrefs.GetFloat("musicVolume");
        SFXSlider.value = PlayerPrefs.GetFloat("SFXVolume");
        SetMusicVolume();
        SetSFXVolume();
    }

    /// <summary>
    /// The scene load is scheduled by method name 0.75 seconds later so the "goBack" animation can
    /// play first; renaming goMainMenu would quietly break this Invoke.
    /// </summary>
    public void backBtn()
    {
        Invoke("goMainMenu", 0.75f);
        animationPlayer.SetBool("goBack", true);
    }

    public void goMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
