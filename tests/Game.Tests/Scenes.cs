/*
 * Sets up each test. Begin puts every writable static field of the game's assembly back to the
 * value it held when Begin first ran, then calls Host.Reset for the named scene. The factory
 * methods create GameObjects with the names and tags the game scripts look up, and fill fields by
 * name through Host.Set. Player, Music, Continue and Managers are built from Make, Child, Text,
 * Sound and Panel. A test therefore calls Begin first and then builds its objects, usually inside
 * Host.Build.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the objects most scenes hold, named and tagged as the scripts look them up.
public static class Scenes
{
    /// <summary>
    /// The snapshot comes from the first Begin call in the process and is keyed by field. A
    /// reference-typed value is kept as a reference, so restoring puts back that same object, not a
    /// copy of its first contents.
    /// </summary>
    static Dictionary<FieldInfo, object> initial;

    // A clean engine in the scene `name`, and the game's static fields back at their first values.
    public static void Begin(string name)
    {
        if (initial == null)
        {
            // The snapshot is taken once only. Later Begin calls reuse it, so values that earlier
            // tests changed never enter it.
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(GameManager).Assembly.GetTypes())
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
        }
        // Values are restored before Host.Reset, so the scene that follows starts from the first
        // values.
        foreach (KeyValuePair<FieldInfo, object> e in initial) e.Key.SetValue(null, e.Value);
        Host.Reset(name);
    }

    public static string Name { get { return SceneManager.GetActiveScene().name; } }

    public static T Make<T>(string name, string tag = "Untagged") where T : Component
    {
        GameObject go = new GameObject(name) { tag = tag };
        // Every new GameObject already has a Transform, so Make<Transform> returns that one. A
        // type not yet present is added.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static GameObject Child(Component parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    public static TMP_Text Text(string name = "Text") { return Make<TextMeshProUGUI>(name); }
    public static AudioSource Sound(string name = "Sound") { return Make<AudioSource>(name); }
    /// <summary>
    /// A panel starts inactive unless asked otherwise, so a screen the game is meant to show stays
    /// off until code turns it on.
    /// </summary>
    public static GameObject Panel(string name, bool active = false) { GameObject go = new GameObject(name); go.SetActive(active); return go; }

    // The player on foot, as a stage holds it.
    public static Movement Player(string name = "player")
    {
        Movement m = Make<Movement>(name, "Player");
        m.gameObject.AddComponent<SpriteRenderer>();
        Host.Set(m, "hitSound", m.gameObject.AddComponent<AudioSource>());
        return m;
    }

    public static GameObject Hazard(int type)
    {
        HazardManager hazard = Make<HazardManager>("Hazard" + type);
        hazard.hazType = type;
        return hazard.gameObject;
    }

    // The kept music manager (tagged Audio) with its background track.
    public static MusicManager Music()
    {
        MusicManager mm = Make<MusicManager>("MusicManager", "Audio");
        mm.musicSource = mm.gameObject.AddComponent<AudioSource>();
        Host.Set(mm, "sfxSource", mm.gameObject.AddComponent<AudioSource>());
        // The clip is named so that tests can tell by name which track the manager holds.
        mm.background = new AudioClip { name = "background" };
        return mm;
    }

    // ContinueScreen or ContinueBH on its hidden panel.
    public static T Continue<T>() where T : MonoBehaviour
    {
        GameObject panel = Panel("Continue");
        T cont = panel.AddComponent<T>();
        // The component sits on the panel it controls, so continueScreen is its own GameObject.
        Host.Set(cont, "continueScreen", panel);
        Host.Set(cont, "gameoverScreen", Panel("GameOver"));
        Host.Set(cont, "countdownText", Text("Countdown"));
        // One Yes button fills both the Button field and the GameObject field, so a change made
        // through either can be checked through the other.
        Button yes = Child(panel.transform, "Yes").AddComponent<Button>();
        Host.Set(cont, "continuebtn", yes);
        Host.Set(cont, "continuebtn2", yes.gameObject);
        return cont;
    }

    public static EventSystem Events() { return Make<EventSystem>("EventSystem"); }

    // GameManager, ScoreManager, AudioManager and the screen shake camera, as a stage holds them.
    public static GameManager Managers()
    {
        GameManager gm = Make<GameManager>("GameManager", "Manager");
        Host.Set(gm, "_HEALTHTEXT", Text("HealthText"));
        // This makes nine slots each, lives0 to lives8 and bombs0 to bombs8, created active as
        // children of the GameManager.
        for (int i = 0; i <= 8; i++)
        {
            Host.Set(gm, "lives" + i, Child(gm, "lives" + i));
            Host.Set(gm, "bombs" + i, Child(gm, "bombs" + i));
        }
        ScoreManager sm = Make<ScoreManager>("ScoreManager");
        sm.scoreText = Text("ScoreText");
        sm.highscoreText = Text("HighScoreText");
        AudioManager am = Make<AudioManager>("AudioManager");
        Host.Set(am, "sfxSource", am.gameObject.AddComponent<AudioSource>());
        // Each clip is named sfx plus its index. The count comes from the AudioManager's own
        // sounds array.
        for (int i = 0; i < am.sounds.Length; i++) am.sounds[i] = new AudioClip { name = "sfx" + i };
        Make<cameraShake>("Main Camera", "ScreenShake").gameObject.AddComponent<Animator>();
        return gm;
    }
}
