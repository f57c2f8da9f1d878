/*
 * Tests for the menu scenes: passcode, main menu, options, settings, difficulty, character and
 * stage select, bonus and credits. Most scenes are described by a builder registered with
 * Host.Scene under the scene's name, which Open then opens. The tests press controls by calling
 * the menu's public methods or by tapping keys through Host. The asserts read the scene name, the
 * selected UI object, texts and colours, GameManager statics, PlayerPrefs and the audio mixer. The
 * static mixer is replaced before a volume menu is reopened, so any level read back afterwards has
 * to come from saved choices.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// The tint expected on each chosen settings button; every other button is expected to be
    /// white.
    /// </summary>
    static readonly Color Red = new Color32(255, 153, 153, 255);
    /// <summary>
    /// Read by VolumeMenu when a scene is built. A test assigns a new AudioMixer before each open.
    /// </summary>
    static AudioMixer mixer;

    /// <summary>
    /// GameObject.Find returns only active objects, so this fails on a hidden or missing one.
    /// </summary>
    static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    static string Selected() { return EventSystem.current.currentSelectedGameObject.name; }
    /// <summary>
    /// Taps each key in order, then runs a single frame.
    /// </summary>
    static void Keys(params KeyCode[] keys) { foreach (KeyCode k in keys) Host.Tap(k); Host.Frame(); }
    /// <summary>
    /// Opens the scene, runs one frame, then returns the first component of type T found.
    /// </summary>
    static T Open<T>(string scene) where T : Component { Host.Open(scene); Host.Frame(); return UnityEngine.Object.FindObjectOfType<T>(); }
    static float Mixer(string name) { mixer.GetFloat(name, out float v); return v; }

    // A menu with its Animator, the mixer and the two volume sliders, wired as the scene's slider events are.
    static T VolumeMenu<T>() where T : MonoBehaviour
    {
        Scenes.Events();
        T menu = Scenes.Make<T>("Canvas");
        menu.gameObject.AddComponent<Animator>();
        Host.Set(menu, "myMixer", mixer);
        foreach (string name in new[] { "musicSlider", "SFXSlider" })
        {
            Slider s = Scenes.Make<Slider>(name);
            s.minValue = 0.0001f;
            s.value = 1f;
            // The listener ignores v and calls the menu method by name, so the menu is expected to
            // read the slider's value itself.
            s.onValueChanged.AddListener(v => Host.Call(menu.gameObject, name == "SFXSlider" ? "SetSFXVolume" : "SetMusicVolume"));
            Host.Set(menu, name, s);
        }
        return menu;
    }

    [Fact]
    public void J1_Passcode_wrong_code_keeps_the_scene()
    {
        // Empty, wrong and "<PASSCODE>" input must each leave the scene on PASSCODE after a frame.
        Scenes.Begin("PASSCODE");
        InputField field = Scenes.Make<InputField>("Passcode");
        PASSCODE passcode = field.gameObject.AddComponent<PASSCODE>();
        Host.Frame();
        foreach (string typed in new[] { "", "wrong", "<PASSCODE>" })
        {
            field.text = typed;
            passcode.CheckPassword();
            Host.Frame();
            Assert.Equal("PASSCODE", Scenes.Name);
        }
    }

    /// <summary>
    /// Builds the main menu's objects and hands them to MainMenu's fields by name. start is set
    /// both as the Button and as its GameObject, and the MusicManager is tagged Audio.
    /// </summary>
    static void MainMenuScene()
    {
        Scenes.Events();
        MusicManager music = Scenes.Make<MusicManager>("MusicManager", "Audio");
        music.musicSource = music.gameObject.AddComponent<AudioSource>();
        MainMenu menu = Scenes.Make<MainMenu>("Canvas");
        menu.gameObject.AddComponent<Animator>();
        Host.Set(menu, "versionText", Scenes.Text("Version"));
        Button start = Scenes.Make<Button>("Start");
        Host.Set(menu, "start", start);
        Host.Set(menu, "start2", start.gameObject);
        foreach (string b in new[] { "popup1", "popup2", "popup3" }) Host.Set(menu, b, Scenes.Make<Button>(b));
        foreach (string p in new[] { "extrastagePopup", "popupDemo", "Lpopup" }) Host.Set(menu, p, Scenes.Panel(p));
        foreach (string s in new[] { "navSound", "alertSound", "startSound" }) Host.Set(menu, s, Scenes.Sound(s));
    }

    /// <summary>
    /// The builder is registered before the open, so the scene the test opens contains these
    /// objects.
    /// </summary>
    static MainMenu OpenMainMenu()
    {
        Scenes.Begin("MainMenu");
        Host.Scene("MainMenu", MainMenuScene);
        return Open<MainMenu>("MainMenu");
    }

    [Fact]
    public void J2_MainMenu_buttons_keys_and_popups()
    {
        MainMenu menu = OpenMainMenu();
        Assert.Equal("V1.1.1", Find<TMP_Text>("Version").text);
        // Clearing the selection for a frame is expected to put it back on Start.
        EventSystem.current.SetSelectedGameObject(null);
        Host.Frame();
        Assert.Equal("Start", Selected());

        menu.extraStagebtn();
        // GameObject.Find succeeds only on active objects, so finding a popup means it is shown.
        Assert.True(GameObject.Find("extrastagePopup") && Find<AudioSource>("alertSound").isPlaying);
        Assert.Equal("popup1", Selected());
        menu.extrastagePopupbtn();
        // extrastagePopupbtn followed by randomBtns swaps the extra-stage popup for popupDemo and
        // selects popup2. A second extrastagePopupbtn closes popupDemo and returns the selection
        // to Start.
        menu.randomBtns();
        Assert.True(GameObject.Find("popupDemo") && !GameObject.Find("extrastagePopup"));
        Assert.Equal("popup2", Selected());
        menu.extrastagePopupbtn();
        Assert.Null(GameObject.Find("popupDemo"));
        Assert.Equal("Start", Selected());
        // Up, Up, Down, Down, Left, Right, Left, Right, Z, X opens Lpopup and selects popup3.
        Keys(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow,
            KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Z, KeyCode.X);
        Assert.NotNull(GameObject.Find("Lpopup"));
        Assert.Equal("popup3", Selected());
        menu.Quitbtn();
        Assert.True(Host.QuitCalled);

        menu.startBtn();
        // Start sets the Animator's start flag and plays its sound. The scene load lands between
        // 0.95 and 1.05 seconds.
        Host.Run(0.95f);
        Assert.True(menu.GetComponent<Animator>().GetBool("start") && Find<AudioSource>("startSound").isPlaying);
        Assert.Equal("MainMenu", Scenes.Name);
        Host.Run(0.1f);
        Assert.Equal("Difficulty", Scenes.Name);

        // Each entry reopens the main menu, presses one control, waits 1.05 seconds and expects
        // its scene. C opens TempCredits, and Up, Down, Left, Z is the StageSelect code.
        foreach ((Action<MainMenu> press, string scene) in new (Action<MainMenu>, string)[] {
            (m => m.optionsBtn(), "SettingsMenu"), (m => m.bonusBtn(), "Bonus"), (m => Keys(KeyCode.C), "TempCredits"),
            (m => Keys(KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.Z), "StageSelect") })
        {
            press(Open<MainMenu>("MainMenu"));
            Host.Run(1.05f);
            Assert.Equal(scene, Scenes.Name);
        }
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void MainMenu_secret_codes_start_over_on_a_wrong_key()
    {
        OpenMainMenu();
        // An extra Down breaks the Up, Down, Left, Z stage code. In the long code, Right, Right,
        // Left replaces Right, Left, Right. Neither may load a scene or open Lpopup, so a wrong
        // key must reset progress rather than be skipped.
        Keys(KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.Z);
        Keys(KeyCode.UpArrow, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.DownArrow, KeyCode.LeftArrow,
            KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.Z, KeyCode.X);
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Null(GameObject.Find("Lpopup"));
    }

    static void OptionsScene()
    {
        // The back Button is set both as the component and as its GameObject.
        OptionsMenu menu = VolumeMenu<OptionsMenu>();
        Button back = Scenes.Make<Button>("Back");
        Host.Set(menu, "back", back);
        Host.Set(menu, "back2", back.gameObject);
    }

    [Fact]
    public void J3_Options_choices_are_saved_and_read_back()
    {
        Scenes.Begin("Options");
        mixer = new AudioMixer();
        Host.Scene("Options", OptionsScene);
        OptionsMenu menu = Open<OptionsMenu>("Options");
        // On the first open: 2 lives, 3 bombs, fps and version shown, and music at 0 dB.
        Assert.Equal((2, 3, 1, 1, 0f), (GameManager.starterLives, GameManager.starterBombs, GameManager.displayFps, GameManager.displayVer, Mixer("music")));

        Action[] lives = { menu.zeroLives, menu.oneLives, menu.twoLives, menu.threeLives, menu.fourLives };
        for (int i = 0; i < lives.Length; i++)
        {
            // Lives button i sets starter lives, current lives and the startedLives pref all to i.
            lives[i]();
            Assert.Equal((i, i, i), (GameManager.starterLives, GameManager.Lives, PlayerPrefs.GetInt("startedLives")));
        }
        Action[] bombs = { menu.threeBombs, menu.twoBombs, menu.zeroBombs, menu.oneBombs };
        // The bomb buttons are pressed in the order three, two, zero, one, so one bomb is what
        // stays. Lives are still 4 from the last lives press.
        foreach (Action press in bombs) press();
        Assert.Equal((4, 1, 1, 1), (GameManager.Lives, GameManager.starterBombs, GameManager.Bombs, PlayerPrefs.GetInt("startedBombs")));
        Action[] graphics = { menu.lowGraphics, menu.mediumGraphics, menu.highGraphics };
        for (int i = 0; i < graphics.Length; i++)
        {
            graphics[i]();
            // Low, medium and high map to quality levels 0, 1 and 2.
            Assert.Equal(i, QualitySettings.GetQualityLevel());
        }
        menu.fullscreenOff();
        bool full = Screen.fullScreen;
        menu.fullscreenOn();
        Assert.Equal((false, true), (full, Screen.fullScreen));
        menu.fpsOff();
        menu.verOff();
        Find<Slider>("musicSlider").value = 0.1f;
        Find<Slider>("SFXSlider").value = 0.01f;
        // The expected levels equal 20·log10 of the slider value: 0.1 gives -20 dB and 0.01 gives
        // -40 dB.
        Assert.Equal((-20f, -40f), (Mixer("music"), Mixer("SFX")));

        // the next run: statics start over, the prefs are kept
        GameManager.starterLives = GameManager.starterBombs = GameManager.displayFps = GameManager.displayVer = 0;
        mixer = new AudioMixer();
        menu = Open<OptionsMenu>("Options");
        Assert.Equal((4, 1, 0, 0), (GameManager.starterLives, GameManager.starterBombs, GameManager.displayFps, GameManager.displayVer));
        Assert.Equal((0.1f, -20f, -40f), (Find<Slider>("musicSlider").value, Mixer("music"), Mixer("SFX")));
        menu.fpsOn();
        menu.verOn();
        // fpsOn and verOn store 1 under fpsOption and verOption.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("fpsOption"), PlayerPrefs.GetInt("verOption")));

        // Escape sets goBack on the Animator. The load follows between 0.7 and 0.8 seconds, and
        // backBtn is expected to have loaded MainMenu by 0.8 as well.
        Host.Tap(KeyCode.Escape);
        Host.Run(0.7f);
        Assert.True(menu.GetComponent<Animator>().GetBool("goBack"));
        Assert.Equal("Options", Scenes.Name);
        Host.Run(0.1f);
        Assert.Equal("MainMenu", Scenes.Name);
        Open<OptionsMenu>("Options").backBtn();
        Host.Run(0.8f);
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }

    /// <summary>
    /// SettingsScene makes a Button with an Image for each name, so Tinted can read its colour.
    /// </summary>
    static readonly string[] settingsButtons = { "fpsBtn", "fpsBtn2", "verBtn", "verBtn2", "lives0", "lives1", "lives2", "lives3", "lives4", "lowBtn", "medBtn", "highBtn" };

    static void SettingsScene()
    {
        SettingsUi menu = VolumeMenu<SettingsUi>();
        foreach (string name in settingsButtons)
        {
            Button b = Scenes.Make<Button>(name);
            b.gameObject.AddComponent<Image>();
            Host.Set(menu, name, b);
        }
    }

    // The buttons named are tinted, the others white.
    static void Tinted(params string[] names)
    {
        // Checks every button in settingsButtons, not just the named ones, so a stray tint fails
        // as well.
        foreach (string name in settingsButtons)
            Assert.True((Array.IndexOf(names, name) >= 0 ? Red : Color.white) == Find<Image>(name).color, name);
    }

    [Fact]
    public void J4_Settings_tints_saves_and_loads_the_choices()
    {
        Scenes.Begin("SettingsMenu");
        mixer = new AudioMixer();
        Host.Scene("SettingsMenu", SettingsScene);
        SettingsUi menu = Open<SettingsUi>("SettingsMenu");
        // On opening, 2 lives, medium graphics and the first fps and version buttons are tinted.
        Tinted("lives2", "medBtn", "fpsBtn", "verBtn");

        Action[] lives = { menu.zeroLives, menu.oneLives, menu.twoLives, menu.threeLives, menu.fourLives };
        for (int i = 0; i < lives.Length; i++)
        {
            lives[i]();
            Host.Frame();
            // This menu saves lives under starterLives, while OptionsMenu uses startedLives.
            Assert.Equal((i, i, i), (GameManager.starterLives, GameManager.Lives, PlayerPrefs.GetInt("starterLives")));
            Assert.Equal(Red, Find<Image>("lives" + i).color);
        }
        menu.mediumGraphics();
        menu.fpsOn();
        menu.verOn();
        Host.Frame();
        Tinted("lives4", "medBtn", "fpsBtn", "verBtn");
        // Medium graphics sets quality 1 but saves 2, and high sets 2 but saves 3. The saved
        // graphics value therefore runs one above the quality level. fpsData and verData store 1.
        Assert.Equal((1, 2, 1, 1), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("graphics"), PlayerPrefs.GetInt("fpsData"), PlayerPrefs.GetInt("verData")));
        menu.highGraphics();
        Host.Frame();
        Assert.Equal((2, 3), (QualitySettings.GetQualityLevel(), PlayerPrefs.GetInt("graphics")));

        menu.oneLives();
        menu.lowGraphics();
        menu.fpsOff();
        menu.verOff();
        menu.fullscreenOff();
        // A music value of 0.01 gives -40 dB; SFX is untouched and stays at 0.
        Find<Slider>("musicSlider").value = 0.01f;
        Host.Frame();
        // Each off choice tints the second button of its pair.
        Tinted("lives1", "lowBtn", "fpsBtn2", "verBtn2");
        Assert.Equal((0, false, -40f, 0f), (QualitySettings.GetQualityLevel(), Screen.fullScreen, Mixer("music"), Mixer("SFX")));

        GameManager.starterLives = 0;
        mixer = new AudioMixer();
        // Reopened with starterLives zeroed and a new mixer, the tints, one life, the music slider
        // and -40 dB all come back from the saved choices.
        menu = Open<SettingsUi>("SettingsMenu");
        Tinted("lives1", "lowBtn", "fpsBtn2", "verBtn2");
        Assert.Equal((1, 0.01f, -40f), (GameManager.starterLives, Find<Slider>("musicSlider").value, Mixer("music")));
        menu.backBtn();
        // Back loads MainMenu between 0.7 and 0.8 seconds.
        Host.Run(0.7f);
        Assert.Equal("SettingsMenu", Scenes.Name);
        Host.Run(0.1f);
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }

    static void DifficultyScene()
    {
        EventSystem events = Scenes.Events();
        DifficultySelect menu = Scenes.Make<DifficultySelect>("Canvas");
        Host.Set(menu, "diffText", Scenes.Text("Description"));
        foreach (string s in new[] { "nav", "startSound", "berzerkStart" }) Host.Set(menu, s, Scenes.Sound(s));
        foreach (string b in new[] { "Easy", "Normal", "Hard", "Berzerk" }) Scenes.Make<Button>(b);
        // Easy is the first selected button, so each open's description starts on Easy's text.
        events.firstSelectedGameObject = GameObject.Find("Easy");
    }

    [Fact]
    public void J5_Difficulty_describes_and_sets_the_choice()
    {
        Scenes.Begin("Difficulty");
        Host.Scene("Difficulty", DifficultyScene);
        string[] buttons = { "Easy", "Normal", "Hard", "Berzerk" };
        string[] starts = { "Meant for those who are new", "Meant for a casual", "For those who know everything", "For those who think the game is still easy" };
        Action<DifficultySelect>[] choose = { d => d.easySelect(), d => d.normalSelect(), d => d.hardSelect(), d => d.berzerkSelect() };
        for (int i = 0; i < buttons.Length; i++)
        {
            DifficultySelect menu = Open<DifficultySelect>("Difficulty");
            Assert.StartsWith(starts[0], Find<TMP_Text>("Description").text);
            // Up and Down are alternated; either one plays the nav sound.
            Host.Tap(i % 2 == 0 ? KeyCode.UpArrow : KeyCode.DownArrow);
            Assert.True(Find<AudioSource>("nav").isPlaying);
            Find<Button>(buttons[i]).Select();
            Host.Frame();
            Assert.StartsWith(starts[i], Find<TMP_Text>("Description").text);
            // Berzerk's description uses font size 34, and the others 36.
            Assert.Equal(i == 3 ? 34 : 36, Find<TMP_Text>("Description").fontSize);
            choose[i](menu);
            Host.Frame();
            // Choosing button i sets GameManager.difficulty to i + 1 (Easy 1 through Berzerk 4)
            // and loads CharacterSelect.
            Assert.Equal((i + 1, "CharacterSelect"), (GameManager.difficulty, Scenes.Name));
        }
        Open<DifficultySelect>("Difficulty");
        EventSystem.current.SetSelectedGameObject(null);
        // Escape works with nothing selected and returns to MainMenu.
        Host.Tap(KeyCode.Escape);
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }

    static void CharacterScene()
    {
        Scenes.Events();
        CharacterSelect menu = Scenes.Make<CharacterSelect>("Canvas");
        foreach (string t in new[] { "characterNames", "characterStats", "bomb1Btn", "bomb2Btn" }) Host.Set(menu, t, Scenes.Text(t));
        Host.Set(menu, "characterPortrait", Scenes.Make<Image>("Portrait"));
        Host.Set(menu, "startBtn", Scenes.Make<Button>("StartButton"));
        Host.Set(menu, "molbtn", Scenes.Make<Button>("MolCard"));
        // The sprites are named so the portrait assert can tell which one is shown.
        menu.deciro = new Sprite { name = "deciro" };
        menu.remed = new Sprite { name = "remed" };
    }

    // Deciro (1) or Lazo (2) on show, Deciro's MOL card range as given.
    static void Shows(int character, string range = "B")
    {
        // Checks the name text and colour, the four stat lines joined by CR LF, the portrait
        // sprite (remed for Lazo) and both bomb button labels.
        bool lazo = character == 2;
        TMP_Text name = Find<TMP_Text>("characterNames");
        Assert.Equal((lazo ? "Lazo" : "Deciro", (Color)(lazo ? new Color32(222, 0, 28, 255) : new Color32(0, 115, 12, 255))), (name.text, name.color));
        Assert.Equal(lazo ? "Speed - A\r\nRange - C\r\nStrength - A\r\nM.O.L Card Range - A" : "Speed - B\r\nRange - A\r\nStrength - A\r\nM.O.L Card Range - " + range,
            Find<TMP_Text>("characterStats").text);
        Assert.Equal(lazo ? "remed" : "deciro", Find<Image>("Portrait").sprite.name);
        Assert.Equal(lazo ? "Coal Impalement/Coal Splash" : "Ace Burst/Ace Flash", Find<TMP_Text>("bomb1Btn").text + "/" + Find<TMP_Text>("bomb2Btn").text);
    }

    [Fact]
    public void J6_CharacterSelect_cycles_characters_and_starts_their_stage()
    {
        Scenes.Begin("CharacterSelect");
        Host.Scene("CharacterSelect", CharacterScene);
        CharacterSelect menu = Open<CharacterSelect>("CharacterSelect");
        Shows(1);
        KeyCode[] keys = { KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.LeftArrow };
        for (int i = 0; i < keys.Length; i++)
        {
            Host.Tap(keys[i]);
            // 2 - i % 2 gives 2, 1, 2, 1. Each tap of Right, Right, Left, Left therefore switches
            // between the two characters.
            Shows(2 - i % 2);
        }
        menu.molBtn2();
        Host.Frame();
        // The second MOL card sets bombType 2 and raises Deciro's card range from B to A.
        Assert.Equal(2, GameManager.bombType);
        Shows(1, "A");
        menu.molBtn1();
        // Return after molBtn1 selects MolCard. Right pressed with the card selected leaves Deciro
        // on show, with range B and bombType 1.
        Host.Tap(KeyCode.Return);
        Assert.Equal("MolCard", Selected());
        Host.Tap(KeyCode.RightArrow);
        Shows(1);
        Assert.Equal(1, GameManager.bombType);
        menu.startCampaign();
        Host.Frame();
        // Deciro starts as player 1 in S1D_main. One Right switches to Lazo, who starts as player
        // 2 in S1R_main.
        Assert.Equal((1, "S1D_main"), (GameManager.playerId, Scenes.Name));

        menu = Open<CharacterSelect>("CharacterSelect");
        Host.Tap(KeyCode.RightArrow);
        menu.startCampaign();
        Host.Frame();
        Assert.Equal((2, "S1R_main"), (GameManager.playerId, Scenes.Name));
        Open<CharacterSelect>("CharacterSelect");
        // Escape returns to Difficulty.
        Host.Tap(KeyCode.Escape);
        Assert.Equal("Difficulty", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J7_StageSelect_loads_each_stage_on_normal()
    {
        Scenes.Begin("StageSelect");
        Host.Scene("StageSelect", () => Scenes.Make<StageSelect>("Canvas"));
        foreach ((Action<StageSelect> press, string scene) in new (Action<StageSelect>, string)[] {
            (s => s.stage1Tp(), "S1D_main"), (s => s.stage1TpR(), "S1R_main"), (s => s.stage2Tp(), "S2D_main"),
            (s => s.stage3Tp(), "S3D_main"), (s => s.stage4Tp(), "S4D_main"), (s => s.stage5TpR(), "S5R_main") })
        {
            // Difficulty is set to 4 before each press. Every stage button is expected to reset it
            // to 2 while loading its scene.
            GameManager.difficulty = 4;
            press(Open<StageSelect>("StageSelect"));
            Host.Frame();
            Assert.Equal((2, scene), (GameManager.difficulty, Scenes.Name));
        }
    }

    [Fact]
    public void J8_Bonus_cheats_mark_the_score()
    {
        Scenes.Begin("Bonus");
        Host.Scene("Bonus", () => Scenes.Make<BonusUi>("Canvas"));
        BonusUi bonus = Open<BonusUi>("Bonus");
        // After cheatsBtn and backBtn reach MainMenu, a point item with itemID 4 must show the
        // cheat text in place of a score. The cheat choice therefore outlives the scene change.
        bonus.cheatsBtn();
        bonus.backBtn();
        Host.Frame();
        Assert.Equal("MainMenu", Scenes.Name);

        GenericItemManager point = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Make<ItemManager>("ItemManager");
            Scenes.Make<Movement>("player", "Player");
            point = Scenes.Make<GenericItemManager>("Point");
            point.gameObject.AddComponent<SpriteRenderer>();
            Host.Set(point, "itemID", 4);
        });
        Host.Frame();
        // Here the item is the first argument and the player the second.
        Host.TriggerEnter(point.gameObject, GameObject.Find("player"));
        Assert.Equal("Score: Yeah Bro using cheats", Find<ScoreManager>("ScoreManager").scoreText.text);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J9_Credits_music_thanks_and_links()
    {
        Scenes.Begin("TempCredits");
        Host.Build(() =>
        {
            Scenes.Events();
            MusicManager music = Scenes.Make<MusicManager>("MusicManager", "Audio");
            music.musicSource = music.gameObject.AddComponent<AudioSource>();
            music.credits = new AudioClip { name = "credits" };
            TemporaryCredits credits = Scenes.Make<TemporaryCredits>("Canvas");
            Host.Set(credits, "thanksBtn", Scenes.Make<Button>("Thanks"));
            Host.Set(credits, "plaibBtn", Scenes.Make<Button>("Plaib"));
            Host.Set(credits, "thanksScroll", Scenes.Panel("ThanksScroll"));
        });
        Host.Frame();
        TemporaryCredits menu = UnityEngine.Object.FindObjectOfType<TemporaryCredits>();
        AudioSource source = MusicManager.instance.musicSource;
        // Opening the credits must play the music manager's credits clip.
        Assert.True(source.isPlaying && source.clip.name == "credits");
        menu.viewThanks();
        // viewThanks shows the scroll and selects Thanks; leaveThanks hides it and selects Plaib.
        Assert.True(GameObject.Find("ThanksScroll") && Selected() == "Thanks");
        menu.leaveThanks();
        Assert.True(!GameObject.Find("ThanksScroll") && Selected() == "Plaib");
        menu.zalvafen(); menu.harry(); menu.welvivia(); menu.jack(); menu.koma();
        // Each opened URL is split on '-' and '.', and its second piece is compared, in call
        // order, to the five expected names.
        Assert.Equal(new[] { "one", "two", "three", "four", "five" }, Host.OpenedUrls.ConvertAll(u => u.Split('-', '.')[1]));
        menu.backBtn();
        Host.Frame();
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }
}
