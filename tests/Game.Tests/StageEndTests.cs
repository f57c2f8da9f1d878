/*
 * Covers the end of a run: the stage-clear tally with its bonuses, penalties, rewards and next
 * scene, the continue screens on foot and in bullet-hell mode, game over, results, the demo-over
 * screen, the debug panel and the background scroller. Each test resets the engine and statics
 * with Scenes.Begin, builds its objects inside Host.Build and drives time and keys through Host.
 * Each ends by asserting that Host.Exceptions is empty. Stage and Clear are used in that order:
 * Stage starts the scene and its managers, the test then sets GameManager statics, and Clear adds
 * the screen that reads them.
 */
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageEndTests
{
    /// <summary>
    /// Reads the text of the TMP_Text held in the owner's field of that name.
    /// </summary>
    static string Text(object owner, string field) { return Host.Get<TMP_Text>(owner, field).text; }

    // A stage that has been played: the kept managers and its LevelInfo, their Start long past.
    static void Stage(string stage)
    {
        // The scene is S1D_main whatever the stage is called. The name only reaches
        // LevelInfo.stageName.
        Scenes.Begin("S1D_main");
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Make<LevelInfo>("LevelInfo").stageName = stage;
        });
        // The managers get one frame before the test writes GameManager statics, so the tally
        // reads the values set afterwards.
        Host.Frame();
    }

    // The stage-clear screen, shown by the end dialogue.
    static StagecompleteUi Clear()
    {
        StagecompleteUi ui = null;
        Host.Build(() =>
        {
            ui = Scenes.Make<StagecompleteUi>("StageClear");
            foreach (string f in new[] { "pBonus", "sBonus", "gBonus", "penalty", "stageLabel" }) Host.Set(ui, f, Scenes.Text(f));
            foreach (string f in new[] { "perfectRound", "panel" }) Host.Set(ui, f, Scenes.Panel(f));
            foreach (string f in new[] { "prSound", "soundEffect" }) Host.Set(ui, f, Scenes.Sound(f));
            ui.bonusRewards = Scenes.Make<BonusRewards>("BonusRewards");
            // Every public field of BonusRewards gets a hidden panel named after it, so each
            // reward is checked through activeSelf.
            foreach (FieldInfo f in typeof(BonusRewards).GetFields()) f.SetValue(ui.bonusRewards, Scenes.Panel(f.Name));
        });
        return ui;
    }

    [Fact]
    public void J18_StageComplete_bonuses_rewards_and_next_stage()
    {
        Stage("Crimson Valley");
        GameManager.difficulty = 3;
        GameManager.enemiesKilledpLevel = 42;
        GameManager.cratesBroken = 15;
        GameManager.doorsOpenPLevel = 15;
        GameManager.Health = 1;
        GameManager.pointBonus = 7;
        GameManager.Graze = 30;
        StagecompleteUi ui = Clear();
        BonusRewards b = ui.bonusRewards;
        // One frame fills the screen from the statics above. pointBonus 7 shows as "+7 x 10" and
        // Graze 30 as "+30". With lostLife still false after Begin, the penalty text stays
        // disabled.
        Host.Frame();
        Assert.Equal("Deciro has CLEARED \"Crimson Valley\"", Text(ui, "stageLabel"));
        Assert.Equal("\"Points\" Bonus -: +7 x 10", Text(ui, "pBonus"));
        Assert.Equal("\"Graze\" Bonus -: +30", Text(ui, "gBonus"));
        Assert.False(Host.Get<TMP_Text>(ui, "penalty").enabled);
        Assert.True(b.crateB.activeSelf && b.closeSaveB.activeSelf && b.linkB.activeSelf && b.sadistB.activeSelf && b.hardB.activeSelf);
        Assert.False(b.pacifistB.activeSelf || b.normalB.activeSelf);
        Assert.True(ui.perfectedRound);
        // perfectRoundcheck is invoked by name. With perfectedRound true, it shows the
        // perfect-round panel and plays its sound.
        Host.Call(ui.gameObject, "perfectRoundcheck");
        Assert.True(Host.Get<GameObject>(ui, "perfectRound").activeSelf && Host.Get<AudioSource>(ui, "prSound").isPlaying);
        // The first Return adds the bonuses: 7 × 10 = 70, plus 500, plus Graze 30, giving 600. It
        // also opens the rewards panel.
        Host.Tap(KeyCode.Return);
        Assert.Equal(70 + 500 + 30, ScoreManager.score);
        Assert.True(Host.Get<GameObject>(ui, "panel").activeSelf);
        // The second Return adds 10400 for the five shown rewards (600 + 10400 = 11000) and loads
        // S2D_main. Health is back to 100, per-level kills are cleared, LevelInfo is gone and
        // GameManager is kept.
        Host.Tap(KeyCode.Return);
        Assert.Equal(600 + 100 + 5000 + 200 + 5000 + 100, ScoreManager.score);
        Assert.Equal("S2D_main", Scenes.Name);
        Assert.Equal(100, GameManager.Health);
        Assert.Equal(0, GameManager.enemiesKilledpLevel);
        Assert.Null(GameObject.Find("LevelInfo"));
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J18_StageComplete_penalties_and_other_stages()
    {
        Stage("Crimson Valley");
        // With playerId 2 the label names Remed, and this run, with a life lost, reads "passed"
        // instead of "CLEARED".
        GameManager.playerId = 2;
        GameManager.difficulty = 2;
        GameManager.lostLife = true;
        GameManager.enemiesKilledpLevel = 10;
        StagecompleteUi ui = Clear();
        Host.Frames(2);
        Assert.Equal("Remed has passed \"Crimson Valley\"", Text(ui, "stageLabel"));
        Assert.Equal("Player Penalty -: -5", Text(ui, "penalty"));
        Assert.True(Host.Get<TMP_Text>(ui, "penalty").enabled);
        Assert.False(ui.perfectedRound);
        Host.Tap(KeyCode.Return);
        Host.Tap(KeyCode.Return);
        // The first Return gives 500 − 5 × 10 = 450 and the second adds 20, making 470. Health
        // ends at 50 here, not 100.
        Assert.Equal(500 - 50 + 20, ScoreManager.score);
        Assert.Equal(50, GameManager.Health);
        Assert.Equal("S2D_main", Scenes.Name);

        // Stage calls Scenes.Begin again, so score and the other statics restart from their first
        // values before the second stage.
        Stage("Valley of the Ghosts");
        GameManager.difficulty = 1;
        GameManager.lostLife = true;
        GameManager.starterLives = 4;
        GameManager.cratesBroken = 8;
        GameManager.doorsOpenPLevel = 9;
        ui = Clear();
        Host.Frames(2);
        Assert.Equal("Deciro has passed \"Valley of the Ghosts\"", Text(ui, "stageLabel"));
        Assert.Equal("Player Penalty -: -16", Text(ui, "penalty"));
        BonusRewards b = ui.bonusRewards;
        Assert.True(b.crateB.activeSelf && b.linkB.activeSelf && b.pacifistB.activeSelf && b.easyB.activeSelf);
        Assert.False(b.sadistB.activeSelf || b.closeSaveB.activeSelf);
        Host.Tap(KeyCode.Return);
        // With a penalty of 16, the first Return gives 500 − 16 × 10 = 340.
        Assert.Equal(500 - 160, ScoreManager.score);
        Host.Tap(KeyCode.Return);
        // The second Return adds 301 for this stage's rewards. This stage leads to Demo_Over,
        // where GameManager is gone, lostLife is cleared and Lives is back at starterLives 4.
        Assert.Equal(340 + 100 + 200 + 1, ScoreManager.score);
        Assert.Equal("Demo_Over", Scenes.Name);
        Assert.Null(GameObject.Find("GameManager"));
        Assert.False(GameManager.lostLife);
        Assert.Equal(4, GameManager.Lives);
        Assert.Empty(Host.Exceptions);
    }

    // A stage with Deciro on foot, two lives to start with and none left.
    static ContinueScreen OnFoot(out Movement player)
    {
        Scenes.Begin("S1D_main");
        ContinueScreen cs = null;
        Movement mv = null;
        // Starter values are set before Build so that the managers built there pick them up. Lives
        // is zeroed only after the first frame, so the next hit costs the last life.
        GameManager.starterLives = 2;
        GameManager.starterBombs = 1;
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Events();
            mv = Scenes.Player();
            mv.continueShow = cs = Scenes.Continue<ContinueScreen>();
        });
        Host.Frame();
        GameManager.Lives = 0;
        // A score of 1234 lets the tests see Yes reset it to 0 and No save it as the high score.
        ScoreManager.score = 1234;
        player = mv;
        return cs;
    }

    /// <summary>
    /// Spawns a hazard of the given type and reports it entering the player's trigger.
    /// </summary>
    static void Hit(Component player, int type) { Host.TriggerEnter(player.gameObject, Scenes.Hazard(type)); }

    [Fact]
    public void J19_Continue_counts_down_Yes_revives_and_time_out_ends_the_game()
    {
        ContinueScreen cs = OnFoot(out Movement player);
        // A type 2 hazard with no lives left opens the continue screen within two frames and makes
        // the player's sprite fully transparent.
        Hit(player, 2);
        Host.Frames(2);
        Assert.True(cs.continueScreen.activeSelf && ContinueScreen.isOn);
        Assert.Equal(new Color(0, 0, 0, 0), player.GetComponentInChildren<SpriteRenderer>().color);
        Assert.Equal("10", Text(cs, "countdownText"));
        // About 200 frames pass per count at the Host's frame step, so 400 frames take it from 10
        // to 8.
        Host.Frames(400);
        Assert.Equal("8", Text(cs, "countdownText"));
        // Input is held while the screen is up, and the player has not moved.
        Host.Press(KeyCode.RightArrow);
        Host.Frame();
        Assert.Equal(0f, player.transform.position.x);
        // yesBtn closes the screen at once, refills Lives to starterLives 2 and Bombs to
        // starterBombs 1, counts one continue and clears the score. The right arrow, still held,
        // then moves the player on the next frame, and the sprite is white again.
        cs.yesBtn();
        Assert.False(cs.continueScreen.activeSelf || ContinueScreen.isOn);
        Assert.Equal(2, GameManager.Lives);
        Assert.Equal(1, GameManager.Bombs);
        Assert.Equal(1, GameManager.continuesUsed);
        Assert.Equal(0, ScoreManager.score);
        Host.Frame();
        Assert.True(player.transform.position.x > 0f);
        Assert.Equal(Color.white, player.GetComponentInChildren<SpriteRenderer>().color);

        GameManager.Lives = 0;
        Hit(player, 2);
        Host.Frames(2);
        Assert.True(ContinueScreen.isOn);
        Assert.Equal("10", Text(cs, "countdownText"));
        // 2000 frames run past the end of the count. It stops at "0" and the game-over screen
        // shows.
        Host.Frames(2000);
        Assert.Equal("0", Text(cs, "countdownText"));
        Assert.True(cs.gameoverScreen.activeSelf && GameManager.gameoveristrue);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J19_Continue_gone_after_three_and_No_ends_the_game()
    {
        ContinueScreen cs = OnFoot(out Movement player);
        // With three continues already used, the Yes button is both disabled and hidden.
        GameManager.continuesUsed = 3;
        // The saved high score of 1000 is below the run's 1234, so noBtn overwrites it with 1234
        // and sets the count to "0".
        PlayerPrefs.SetInt("SavedHighScore", 1000);
        Hit(player, 2);
        Host.Frames(3);
        Button yes = Host.Get<Button>(cs, "continuebtn");
        Assert.False(yes.enabled || yes.gameObject.activeSelf);
        cs.noBtn();
        Host.Frame();
        Assert.True(cs.gameoverScreen.activeSelf && GameManager.gameoveristrue);
        Assert.Equal("0", Text(cs, "countdownText"));
        Assert.Equal(1234, PlayerPrefs.GetInt("SavedHighScore"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J20_ContinueBH_bullet_hell_death_shows_continue_and_Yes_revives()
    {
        Scenes.Begin("S1_BH");
        ContinueBH cs = null;
        BH_Movement bh = null;
        GameManager.starterLives = 2;
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Events();
            bh = Scenes.Make<BH_Movement>("playerBH", "Player");
            bh.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            Scenes.Child(bh, "Sprite").AddComponent<SpriteRenderer>();
            foreach (string f in new[] { "hitSound", "deathSound" }) Host.Set(bh, f, Scenes.Sound(f));
            bh.deathEffect = Host.Prefab("DeathEffect");
            bh.continueShow = cs = Scenes.Continue<ContinueBH>();
        });
        Host.Frame();
        GameManager.Lives = 0;
        ScoreManager.score = 1234;
        // The first hit on the bullet-hell player only drops Lives from 0 to −1. The continue
        // screen is not shown yet.
        Hit(bh, 2);
        Host.Frame();
        Assert.Equal(-1, GameManager.Lives);
        Assert.False(cs.continueScreen.activeSelf);
        // After 2 seconds, a type 1 hit opens the continue screen at once, with no frame in
        // between.
        Host.Run(2f);
        Hit(bh, 1);
        Assert.True(cs.continueScreen.activeSelf);
        // 201 frames take the count from 10 to 9.
        Host.Frames(201);
        Assert.Equal("9", Text(cs, "countdownText"));
        cs.yesBtn();
        Assert.False(cs.continueScreen.activeSelf);
        Assert.Equal(2, GameManager.Lives);
        Assert.Equal(1, GameManager.continuesUsed);
        Assert.Equal(0, ScoreManager.score);
        Assert.Equal(new Color(255f, 255f, 255f, 255f), bh.GetComponentInChildren<SpriteRenderer>().color);
        Assert.Empty(Host.Exceptions);
    }

    // The music manager, kept across scenes and playing since the menu.
    static MusicManager Music()
    {
        // The manager is built in its own Host.Build and run one frame, so it exists before the
        // screen under test is built.
        MusicManager mm = null;
        Host.Build(() =>
        {
            mm = Scenes.Music();
        });
        Host.Frame();
        return mm;
    }

    [Fact]
    public void J21_GameOver_stops_stage_music_plays_its_own_and_goes_to_results()
    {
        Scenes.Begin("S1D_main");
        MusicManager mm = Music();
        GameOverScreen screen = null;
        AudioSource music = null;
        GameObject player = null;
        Host.Build(() =>
        {
            player = new GameObject("player");
            screen = Scenes.Make<GameOverScreen>("GameOver");
            Host.Set(screen, "destroyObj", player);
            Host.Set(screen, "music", music = Scenes.Sound("GameOverMusic"));
        });
        // One frame in, the stage music is stopped and the object in destroyObj has been
        // destroyed. The == null check follows Unity's rule that a destroyed object compares equal
        // to null.
        Host.Frame();
        Assert.False(mm.musicSource.isPlaying);
        Assert.True(player == null);
        // The game-over music starts between 0.9 and 1.1 seconds.
        Host.Run(0.9f);
        Assert.False(music.isPlaying);
        Host.Run(0.2f);
        Assert.True(music.isPlaying);
        screen.gotoResults();
        Host.Frame();
        Assert.Equal("Results", Scenes.Name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J22_Results_totals_and_Submit_back_to_menu()
    {
        Scenes.Begin("Results");
        GameManager.totalEnemiesKilled = 57;
        GameManager.doorsOpentotal = 12;
        // Difficulty 4 shows as "Berzerk".
        GameManager.difficulty = 4;
        GameManager.bombsNum = 3;
        ScoreManager.score = 98765;
        Results res = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Make<LevelInfo>("LevelInfo");
            res = Scenes.Make<Results>("Results");
            foreach (string f in new[] { "totalKills", "totalDoors", "gameCompletion", "diffUsed", "bombsUsed", "totalScore" }) Host.Set(res, f, Scenes.Text(f));
        });
        Host.Frame();
        Assert.Equal("Total Kills: 57", Text(res, "totalKills"));
        Assert.Equal("Total Doors Open: 12", Text(res, "totalDoors"));
        Assert.Equal("Difficulty: Berzerk", Text(res, "diffUsed"));
        Assert.Equal("Bombs Used: 3", Text(res, "bombsUsed"));
        Assert.Equal("Total Score: 98765", Text(res, "totalScore"));
        // Return loads MainMenu, brings score plus total kills to 0, and destroys GameManager and
        // LevelInfo.
        Host.Tap(KeyCode.Return);
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Equal(0, ScoreManager.score + GameManager.totalEnemiesKilled);
        Assert.Null(GameObject.Find("GameManager"));
        Assert.Null(GameObject.Find("LevelInfo"));
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J23_DemoOver_back_to_menu_resets_the_run_and_server_link()
    {
        Scenes.Begin("Demo_Over");
        MusicManager mm = Music();
        GameManager.starterLives = 3;
        ScoreManager.score = 4000;
        DemoOver demo = null;
        Button menu = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            // The menu button is the EventSystem's first selection, and after one frame it is the
            // current selection.
            Scenes.Events().firstSelectedGameObject = (menu = Scenes.Make<Button>("MenuButton")).gameObject;
            demo = Scenes.Make<DemoOver>("DemoOver");
        });
        Host.Frame();
        Assert.Same(menu.gameObject, UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        // serverButton opens exactly one link, which is recorded in Host.OpenedUrls.
        demo.serverButton();
        Assert.Equal("https://discord.gg/EXAMPLE", Assert.Single(Host.OpenedUrls));
        GameManager.Lives = -1;
        mm.musicSource.Stop(); // as the stage's end left it
        // gotoMenu loads MainMenu, restarts the background track on the kept music manager, puts
        // Lives back to starterLives 3 and clears the score.
        demo.gotoMenu();
        Host.Frame();
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.True(mm.musicSource.isPlaying);
        Assert.Same(mm.background, mm.musicSource.clip);
        Assert.Equal(3, GameManager.Lives);
        Assert.Equal(0, ScoreManager.score);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J24_DebugUi_code_opens_panel_and_its_tests()
    {
        Scenes.Begin("S1D_main");
        DebugUi debug = null;
        Movement player = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            player = Scenes.Make<Movement>("player", "Player");
            SpriteRenderer sprite = Scenes.Child(player, "Sprite").AddComponent<SpriteRenderer>();
            debug = Scenes.Make<DebugUi>("DebugUi");
            Host.Set(debug, "panel", Scenes.Panel("DebugPanel"));
            Host.Set(debug, "playerSprite", sprite);
            Host.Set(debug, "player", player);
            Host.Set(debug, "FPStxt", Scenes.Text("FPS"));
        });
        Host.Frame();
        GameObject panel = Host.Get<GameObject>(debug, "panel");
        // These six keys, each held for three frames, leave the panel closed. O pressed after them
        // opens it.
        foreach (KeyCode k in new[] { KeyCode.T, KeyCode.Y, KeyCode.L, KeyCode.E, KeyCode.M, KeyCode.N })
        {
            Host.Press(k);
            Host.Frames(3);
        }
        Assert.False(panel.activeSelf);
        Host.Press(KeyCode.O);
        Host.Frames(3);
        Assert.True(panel.activeSelf);

        // The timer counts only between unpauseTimer and pauseTimer. The first second is counted
        // and the second is not, so timerTing is 1 to two decimals.
        debug.unpauseTimer();
        Host.Run(1f);
        debug.pauseTimer();
        Host.Run(1f);
        Assert.Equal(1f, GameManager.timerTing, 2);
        // colorModulateTest turns the sprite red, and reptileTest then turns it green.
        debug.colorModulateTest(true);
        Assert.Equal(Color.red, player.GetComponentInChildren<SpriteRenderer>().color);
        debug.reptileTest(true);
        Assert.Equal(Color.green, player.GetComponentInChildren<SpriteRenderer>().color);
        // With speedtest on, half a second of right arrow moves the player to x 50, which is 100
        // units per second.
        debug.speedtest(true);
        Host.Press(KeyCode.RightArrow);
        Host.Run(0.5f);
        Assert.Equal(50f, player.transform.position.x, 2);
        // subtractScore takes the score from 0 to −1, below zero.
        debug.subtractScore();
        Assert.Equal(-1, ScoreManager.score);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J25_bgScroller_moves_the_uv_rect_per_second()
    {
        Scenes.Begin("MainMenu");
        RawImage image = null;
        Host.Build(() =>
        {
            image = Scenes.Make<RawImage>("Background");
            bgScroller scroller = image.gameObject.AddComponent<bgScroller>();
            Host.Set(scroller, "background", image);
            Host.Set(scroller, "_x", 0.5f);
            Host.Set(scroller, "_y", -0.25f);
        });
        // Two seconds at 0.5 and −0.25 per second move uvRect to x 1 and y −0.5. Its size stays 1
        // by 1.
        Host.Run(2f);
        Assert.Equal(1f, image.uvRect.x, 3);
        Assert.Equal(-0.5f, image.uvRect.y, 3);
        Assert.Equal(new Vector2(1f, 1f), image.uvRect.size);
    }
}
