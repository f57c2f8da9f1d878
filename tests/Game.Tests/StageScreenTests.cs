/*
 * Covers what runs during a stage: the pause menu, the HUD with health, lives, bombs and timer,
 * score and per-character high scores, the kept music manager, sound effects, the stage intro,
 * dialogue and the tutorial. Each test starts with Scenes.Begin, builds inside Host.Build and
 * drives frames, time and keys through Host. Each ends by asserting that Host.Exceptions is empty.
 * Host.Scene registers what the next scene holds. The HUD and music tests use it to check that a
 * second manager arriving with that scene is destroyed while the first stays.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageScreenTests
{
    /// <summary>
    /// Builds a pickup with its id, its point value and a SpriteRenderer on its object.
    /// </summary>
    static GenericItemManager Item(int id, int points)
    {
        GenericItemManager item = Scenes.Make<GenericItemManager>("Item");
        item.gameObject.AddComponent<SpriteRenderer>();
        Host.Set(item, "itemID", id);
        Host.Set(item, "pointScore", points);
        return item;
    }

    // The kept music manager (tagged Audio) with its tracks.
    static MusicManager Music()
    {
        // Adds the stage1 track on top of the background clip that Scenes.Music sets.
        MusicManager mm = Scenes.Music();
        mm.stage1 = new AudioClip { name = "stage1" };
        return mm;
    }

    [Fact]
    public void J10_Pause_escape_pauses_resumes_refuses_and_quits_to_menu()
    {
        Scenes.Begin("S1D_main");
        PauseUi pause = null;
        GameObject kept = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            Scenes.Events();
            pause = Scenes.Make<PauseUi>("PauseUi");
            pause.pauseMenuUI = Scenes.Panel("PauseMenu");
            Button resume = Scenes.Make<Button>("Resume");
            Host.Set(pause, "resumeButton", resume);
            Host.Set(pause, "resumeButton2", resume.gameObject);
            Scenes.Make<LevelInfo>("LevelInfo");
            // This object is named DontDelete, yet quitMenu is expected to destroy it.
            kept = new GameObject("DontDelete");
        });
        Host.Frame();
        // Escape opens the menu and sets timeScale to 0. A second press closes it and restores 1.
        Host.Tap(KeyCode.Escape);
        Assert.True(pause.pauseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Host.Tap(KeyCode.Escape);
        Assert.False(pause.pauseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Escape is refused while dialogue has frozen the game, and again while the continue
        // screen is up. The menu is still closed after both presses.
        DialogueTrigger.gameIsFrozen = true;
        Host.Tap(KeyCode.Escape);
        DialogueTrigger.gameIsFrozen = false;
        ContinueScreen.isOn = true;
        Host.Tap(KeyCode.Escape);
        Assert.False(pause.pauseMenuUI.activeSelf);
        ContinueScreen.isOn = false;
        // With both flags clear, Escape pauses again.
        Host.Tap(KeyCode.Escape);
        Assert.True(PauseUi.gameIsPaused);
        GameManager.Lives = 0;
        GameManager.starterLives = 2;
        ScoreManager.score = 900;
        // quitMenu loads MainMenu, restores timeScale 1 and the unpaused flag, and refills Lives
        // to starterLives 2. It also clears the score and destroys GameManager, LevelInfo and
        // DontDelete.
        pause.quitMenu();
        Host.Frame();
        Assert.Equal("MainMenu", Scenes.Name);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PauseUi.gameIsPaused);
        Assert.Equal(2, GameManager.Lives);
        Assert.Equal(0, ScoreManager.score);
        Assert.Null(GameObject.Find("GameManager"));
        Assert.Null(GameObject.Find("LevelInfo"));
        Assert.True(kept == null);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J11_HUD_health_lives_bombs_timer_kept_across_scenes()
    {
        Scenes.Begin("S1D_main");
        GameManager.starterLives = 2;
        GameManager.starterBombs = 1;
        GameManager gm = null;
        ChangeSceneEvent exit = null;
        Movement player = null;
        Host.Build(() =>
        {
            gm = Scenes.Managers();
            Music();
            player = Scenes.Player();
            exit = Scenes.Make<ChangeSceneEvent>("Exit");
            exit.sceneID = 2;
            Host.Set(exit, "Transition1", Scenes.Panel("Transition"));
        });
        GameManager dup = null;
        // The boss scene brings its own set of managers. After the change, the first GameManager
        // is still the instance and the second has been destroyed.
        Host.Scene("S1D_boss", () => dup = Scenes.Managers());
        Host.Frame();
        // With 2 lives and 1 bomb, the HUD shows health 100 and lights lives2 and bombs1 but not
        // lives3 or bombs2.
        Assert.Equal("100", Host.Get<TMP_Text>(gm, "_HEALTHTEXT").text);
        Assert.True(gm.lives2.activeSelf);
        Assert.False(gm.lives3.activeSelf);
        Assert.True(gm.bombs1.activeSelf);
        Assert.False(gm.bombs2.activeSelf);
        HazardManager spikes = Scenes.Make<HazardManager>("Spikes");
        spikes.hazType = 2;
        // With no bombs left, the hit costs a life. Lives goes from 2 to 1, Health returns to 100,
        // Bombs is refilled to starterBombs 1 and lostLife is set.
        GameManager.Bombs = 0;
        Host.TriggerEnter(player.gameObject, spikes.gameObject);
        Host.Frame();
        Assert.Equal(100, GameManager.Health);
        Assert.Equal(1, GameManager.Lives);
        Assert.Equal(1, GameManager.Bombs);
        Assert.True(GameManager.lostLife);
        Assert.False(gm.lives2.activeSelf);
        // One second with the timer on adds about 1 to timerTing. Bombs 8 lights bombs8.
        GameManager.timerOn = true;
        GameManager.Bombs = 8;
        Host.Run(1f);
        Assert.InRange(GameManager.timerTing, 0.99f, 1.01f);
        Assert.True(gm.bombs8.activeSelf);
        GameManager.doorsOpenPLevel = GameManager.Graze = 3;
        // resetPerStage clears doors opened, Graze and lostLife.
        gm.resetPerStage();
        Assert.Equal(0, GameManager.doorsOpenPLevel + GameManager.Graze);
        Assert.False(GameManager.lostLife);
        // The exit with sceneID 2 leads to S1D_boss within 2.1 seconds, and Lives 1 carries over.
        Host.TriggerEnter(player.gameObject, exit.gameObject);
        Host.Run(2.1f);
        Assert.Equal("S1D_boss", Scenes.Name);
        Assert.True(GameManager.instance == gm);
        Assert.True(dup == null);
        Assert.Equal(1, GameManager.Lives);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J12_Score_points_shown_and_high_score_saved_per_character_when_beaten()
    {
        Scenes.Begin("S1D_main");
        // A stored high score of 500 is set before the run.
        PlayerPrefs.SetInt("SavedHighScore", 500);
        ScoreManager sm = null;
        GenericItemManager coin = null, coin2 = null;
        Movement player = null;
        Host.Build(() =>
        {
            Scenes.Managers();
            sm = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
            Scenes.Make<ItemManager>("ItemManager");
            player = Scenes.Player();
            coin = Item(4, 123);
            coin2 = Item(4, 400);
        });
        Host.Frame();
        // The 123 coin shows as seven zero-padded digits. 123 is below 500, so the stored high
        // score stays.
        Host.TriggerEnter(player.gameObject, coin.gameObject);
        Host.Frame();
        Assert.Equal("Score: 0000123", sm.scoreText.text);
        Assert.Equal(500, PlayerPrefs.GetInt("SavedHighScore"));
        Assert.Equal("HighScore: 0000500", sm.highscoreText.text);
        // The 400 coin takes the score to 523, which is above 500, so it is saved.
        Host.TriggerEnter(player.gameObject, coin2.gameObject);
        Host.Frame();
        Assert.Equal(523, PlayerPrefs.GetInt("SavedHighScore"));
        // With playerId 2, the same score is saved under the Remed key.
        GameManager.playerId = 2;
        Host.Frame();
        Assert.Equal(523, PlayerPrefs.GetInt("SavedHighScoreRemed"));
        // Writing 9 to the first key while playerId is 2 leaves 523 on screen.
        PlayerPrefs.SetInt("SavedHighScore", 9); Host.Frame();
        Assert.Equal("HighScore: 0000523", sm.highscoreText.text);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J13_Music_kept_manager_changer_track_and_audio_trigger_once()
    {
        Scenes.Begin("S1D_main");
        MusicManager mm = null, dup = null;
        Movement player = null;
        ChangeSceneEvent exit = null;
        AudioTriggers radio = null;
        AudioSource radioSound = null;
        Host.Build(() =>
        {
            mm = Music();
            // musicID 2 makes the kept manager play stage1.
            Scenes.Make<MusicChanger>("MusicChanger").musicID = 2;
            player = Scenes.Player();
            exit = Scenes.Make<ChangeSceneEvent>("Exit");
            exit.sceneID = 2;
            Host.Set(exit, "Transition1", Scenes.Panel("Transition"));
            radio = Scenes.Make<AudioTriggers>("Radio");
            radioSound = Scenes.Sound("RadioSound");
            Host.Set(radio, "theAudio", radioSound);
        });
        // The boss scene brings a second music manager with musicID 12. After the change the
        // second is destroyed, the first stays the instance, and its clip is background.
        Host.Scene("S1D_boss", () => { dup = Music(); Scenes.Make<MusicChanger>("MusicChanger").musicID = 12; });
        Host.Frame();
        Assert.Equal("stage1", mm.musicSource.clip.name);
        Assert.True(mm.musicSource.isPlaying);
        // An object that is not the player does not set off the radio. The player does, and only
        // once.
        Host.TriggerEnter(Scenes.Make<Transform>("Crate").gameObject, radio.gameObject);
        Assert.False(radioSound.isPlaying);
        Host.TriggerEnter(player.gameObject, radio.gameObject);
        Assert.True(radioSound.isPlaying);
        radioSound.Stop();
        Host.TriggerEnter(player.gameObject, radio.gameObject);
        Assert.False(radioSound.isPlaying);
        // The radio still exists at 23.9 seconds and is gone by 24.1.
        Host.Run(23.9f, 0.1f);
        Assert.True(radio != null);
        Host.Run(0.2f);
        Assert.True(radio == null);
        Host.TriggerEnter(player.gameObject, exit.gameObject);
        Host.Run(2.1f);
        Assert.Equal("S1D_boss", Scenes.Name);
        Assert.True(dup == null);
        Assert.True(MusicManager.instance == mm);
        Assert.Equal("background", mm.musicSource.clip.name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J14_SoundEffects_each_pickup_and_enemy_death_plays_its_number()
    {
        Scenes.Begin("S1D_main");
        AudioManager am = null;
        // Each by[i] touches on[i]. The player touches the five pickups at 0 to 4, and the bomb
        // hitbox hits enemies 1 to 3 at 5 to 7.
        GameObject[] by = new GameObject[8], on = new GameObject[8];
        Host.Build(() =>
        {
            Scenes.Managers();
            am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
            ItemManager items = Scenes.Make<ItemManager>("ItemManager");
            GameObject player = Scenes.Player().gameObject, bomb = Scenes.Make<EnemyDamageTrigger>("BombHitbox").gameObject;
            KeyCardHevaior card = Scenes.Make<KeyCardHevaior>("KeyCard");
            card.itemManager = items;
            MilleniumGlass_Behavior eye = Scenes.Make<MilleniumGlass_Behavior>("Eye");
            eye.itemManager = items;
            Host.Set(eye, "pathsObj", Scenes.Panel("Paths"));
            Host.Set(eye, "colisionBoxes", Scenes.Panel("Boxes", true));
            on[0] = card.gameObject;
            on[1] = Item(1, 0).gameObject;
            on[2] = Scenes.Make<Medkit_Pickup>("Medkit").gameObject;
            on[3] = eye.gameObject;
            on[4] = Scenes.Make<SecretPortal_Behavior>("Portal").gameObject;
            for (int i = 0; i < 8; i++) by[i] = i < 5 ? player : bomb;
            for (int n = 1; n <= 3; n++)
            {
                EnemyHealth foe = Scenes.Make<EnemyHealth>("Enemy" + n);
                foe.enemyNum = n;
                foe.GibEffect = Host.Prefab("Gib");
                Host.Set(foe, "DeathSound", Scenes.Sound());
                Host.Set(foe, "HitSound", Scenes.Sound());
                on[4 + n] = foe.gameObject;
            }
        });
        Host.Frame();
        AudioSource sfx = Host.Get<AudioSource>(am, "sfxSource");
        // At full health the medkit plays nothing.
        GameManager.Health = 100;
        Host.TriggerEnter(by[2], on[2]);
        Assert.Equal(0, sfx.oneShots);
        GameManager.Health = 50;
        // The random generator is seeded so that the run repeats the same way.
        Random.InitState(9);
        int[] number = { 1, 2, 3, 4, 5, 8, 9, 10 };
        // Each touch adds exactly one one-shot, and its clip is am.sounds at number[i]. For
        // example, the third enemy at i = 7 plays sounds[10].
        for (int i = 0; i < 8; i++)
        {
            Host.TriggerEnter(by[i], on[i]);
            Assert.Equal(i + 1, sfx.oneShots);
            Assert.Equal(am.sounds[number[i]], sfx.lastOneShot);
        }
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J15_StageIntro_shows_level_info_or_not_found_and_ends()
    {
        Scenes.Begin("S1D_main");
        StageIntro intro = null;
        TMP_Text name = null, num = null;
        Host.Build(() =>
        {
            LevelInfo info = Scenes.Make<LevelInfo>("LevelInfo");
            info.stageName = "Crimson Valley";
            info.stageNum = 1;
            intro = Scenes.Make<StageIntro>("StageIntro");
            Host.Set(intro, "stageName", name = Scenes.Text("StageName"));
            Host.Set(intro, "stageNum", num = Scenes.Text("StageNum"));
        });
        Host.Frame();
        Assert.Equal("Crimson Valley", name.text);
        Assert.Equal("1", num.text);
        // EndTitle, called by name, destroys the intro by the next frame.
        Host.Call(intro.gameObject, "EndTitle");
        Host.Frame();
        Assert.True(intro == null);
        // A second Begin with no LevelInfo shows "STAGE NOT FOUND" and "0".
        Scenes.Begin("S1D_main");
        Host.Build(() =>
        {
            intro = Scenes.Make<StageIntro>("StageIntro");
            Host.Set(intro, "stageName", name = Scenes.Text("StageName"));
            Host.Set(intro, "stageNum", num = Scenes.Text("StageNum"));
        });
        Host.Frame();
        Assert.Equal("STAGE NOT FOUND", name.text);
        Assert.Equal("0", num.text);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J16_Dialogue_touch_freezes_messages_advance_boss_music_and_stage_clear()
    {
        Scenes.Begin("S1D_boss");
        MusicManager mm = null;
        DialogueManager dm = null;
        DialogueTrigger talk = null;
        Movement player = null;
        Sprite face = new Sprite();
        Host.Build(() =>
        {
            mm = Music();
            player = Scenes.Player();
            dm = Scenes.Make<DialogueManager>("DialogueManager");
            dm.actorImage = Scenes.Make<Image>("ActorImage");
            dm.actorImage.gameObject.AddComponent<RectTransform>();
            dm.actorName = Scenes.Text("ActorName");
            dm.messageText = Scenes.Text("Message");
            dm.backgroundBox = Scenes.Panel("DialogueBox");
            dm.endStage = true;
            Host.Set(dm, "stageclear", Scenes.Panel("StageClear"));
            Host.Set(dm, "destroyObj", Scenes.Panel("Boss", true));
            Host.Set(dm, "bossAudio", Scenes.Sound("BossMusic"));
            talk = Scenes.Make<DialogueTrigger>("Talk");
            talk.backgroundBox = Scenes.Panel("Backdrop");
            talk.tpBoss = true;
            // Message 0 is spoken by actor 0 with the face sprite, and message 1 by actor 1 with
            // no sprite.
            talk.actors = new[] { new Actor { name = "Deciro", sprite = face }, new Actor { name = "Crim" } };
            talk.messages = new[] { new Message { actorId = 0, message = "Hi" }, new Message { actorId = 1, message = "Bye" } };
        });
        Host.Frame();
        // The music is started here so the end of the dialogue can be seen stopping it.
        mm.musicSource.Play();
        // Touching the trigger freezes time, opens the box on message 0 with the actor image at x
        // −465, and destroys the trigger.
        Host.TriggerEnter(player.gameObject, talk.gameObject);
        Host.Frame();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(DialogueTrigger.gameIsFrozen);
        Assert.True(dm.backgroundBox.activeSelf);
        Assert.Equal("Deciro", dm.actorName.text);
        Assert.Equal(face, dm.actorImage.sprite);
        Assert.Equal("Hi", dm.messageText.text);
        Assert.Equal(-465f, dm.actorImage.GetComponent<RectTransform>().anchoredPosition.x);
        Assert.True(talk == null);
        // Z moves to the second message while the game stays frozen.
        Host.Tap(KeyCode.Z);
        Assert.Equal("Crim", dm.actorName.text);
        Assert.Equal("Bye", dm.messageText.text);
        Assert.True(DialogueTrigger.gameIsFrozen);
        // LeftAlt ends the dialogue: time runs again, the box closes and the boss music replaces
        // the stage music. With endStage set, the stage-clear screen shows, and the Boss object
        // goes on the next frame.
        Host.Press(KeyCode.LeftAlt);
        Host.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(DialogueTrigger.gameIsFrozen);
        Assert.False(dm.backgroundBox.activeSelf);
        Assert.True(Host.Get<AudioSource>(dm, "bossAudio").isPlaying);
        Assert.False(mm.musicSource.isPlaying);
        Assert.True(Host.Get<GameObject>(dm, "stageclear").activeSelf);
        Host.Frame();
        Assert.True(Host.Get<GameObject>(dm, "destroyObj") == null);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void J17_Tutorial_timed_boxes_forcefields_and_trigger_points()
    {
        Scenes.Begin("Tutorial");
        Tutorial tut = null;
        Movement player = null;
        TutorialTrogger[] points = new TutorialTrogger[4];
        GameObject[] box = new GameObject[13];
        GameObject[] field = new GameObject[5];
        Host.Build(() =>
        {
            tut = Scenes.Make<Tutorial>("Tutorial");
            tut.gameObject.AddComponent<Animator>();
            // Boxes and forcefields use indices 1 to 12 and 1 to 4, matching the field names. Only
            // box1 starts shown, and every forcefield starts on.
            for (int i = 1; i <= 12; i++) Host.Set(tut, "dialogBox" + i, box[i] = Scenes.Panel("box" + i, i == 1));
            for (int i = 1; i <= 4; i++) Host.Set(tut, "forcefield" + i, field[i] = Scenes.Panel("field" + i, true));
            for (int i = 0; i < 4; i++)
            {
                points[i] = Scenes.Make<TutorialTrogger>("Point" + i);
                points[i].tutorialThing = tut;
                points[i].triggerPoint = i + 1;
            }
            player = Scenes.Player();
        });
        // Timeline from the start: at 2.1 s box2 replaces box1, at 7.1 s box3 appears, and at 11.1
        // s box4 appears with field1 still up. field1 is down by 13.1 s.
        Host.Run(2.1f);
        Assert.False(box[1].activeSelf);
        Assert.True(box[2].activeSelf);
        Host.Run(5f);
        Assert.True(box[3].activeSelf);
        Host.Run(4f);
        Assert.True(box[4].activeSelf);
        Assert.True(field[1].activeSelf);
        Host.Run(2f);
        Assert.False(field[1].activeSelf);
        // Point 1 swaps box4 for box5, and 5.1 s later box5 and field2 are gone.
        Host.TriggerEnter(player.gameObject, points[0].gameObject);
        Assert.False(box[4].activeSelf);
        Assert.True(box[5].activeSelf);
        Host.Run(5.1f);
        Assert.False(field[2].activeSelf);
        Assert.False(box[5].activeSelf);
        // Point 2 shows box6, and field3 is down 5.1 s later.
        Host.TriggerEnter(player.gameObject, points[1].gameObject);
        Assert.True(box[6].activeSelf);
        Host.Run(5.1f);
        Assert.False(field[3].activeSelf);
        // Point 3 sets the Animator's remove flag and shows box7. After that, each 5.1 s replaces
        // a box with the next, up to box12, and the last wait hides box12 and field4.
        Host.TriggerEnter(player.gameObject, points[2].gameObject);
        Assert.True(tut.GetComponent<Animator>().GetBool("remove"));
        Assert.True(box[7].activeSelf);
        for (int i = 8; i <= 12; i++)
        {
            Host.Run(5.1f);
            Assert.False(box[i - 1].activeSelf);
            Assert.True(box[i].activeSelf);
        }
        Host.Run(5.1f);
        Assert.False(box[12].activeSelf);
        Assert.False(field[4].activeSelf);
        // Point 4 shows box5 again.
        Host.TriggerEnter(player.gameObject, points[3].gameObject);
        Assert.True(box[5].activeSelf);
        Assert.Empty(Host.Exceptions);
    }
}
