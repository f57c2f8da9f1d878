/*
 * Holds run-wide game state in static fields that other scripts read and write directly, such as
 * EnemyHealth bumping kill and crate counters. The state covers health, lives, bombs, difficulty,
 * kill, door, crate and secret counters, the speedrun timer and bullet-hell flags. A single
 * persistent instance drives the HUD. Awake keeps the first instance across scene loads and
 * destroys later copies. resetData clears a whole run and resetPerStage clears per-stage counters;
 * both wait on outside callers. Each frame Update writes Health to text, turns depleted health
 * into a lost life, advances the timer when on, and shows life and bomb icons by count.
 */
using TMPro;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Receives Health as plain text every frame in Update.
    /// </summary>
    [SerializeField]
    private TMP_Text _HEALTHTEXT;

    /// <summary>
    /// Lives N from 1 to 8 shows icons lives0 through livesN, which is N+1 icons; for example, 3
    /// lives shows four. 0 lives, or any value outside 0 to 8, hides all nine.
    /// </summary>
    public GameObject lives0, lives1, lives2, lives3, lives4, lives5, lives6, lives7, lives8;
    /// <summary>
    /// Shown by bombsFunc with the same rule as the life icons: Bombs N from 1 to 8 shows bombs0
    /// through bombsN.
    /// </summary>
    public GameObject bombs0, bombs1, bombs2, bombs3, bombs4, bombs5, bombs6, bombs7, bombs8;
    /// <summary>
    /// lostLife is set by Update when Health runs out; resetData and resetPerStage clear both
    /// flags.
    /// </summary>
    public static bool tookDamage = false, lostLife = false;

    /// <summary>
    /// starterLives and starterBombs are only read here, by the resets, Start and the
    /// health-depletion refill; they are assigned elsewhere.
    /// </summary>
    public static int Lives, starterLives, starterBombs, Bombs;

    /// <summary>
    /// Health is a pool of 100 that Update refills whenever it reaches zero, at the cost of one
    /// life.
    /// </summary>
    public static int Health;
    public static int upgrade;

    /// <summary>
    /// EnemyHealth and Veteran_Behavior branch on difficulty values 1 to 4.
    /// </summary>
    public static int playerId = 1, difficulty, displayFps, displayVer;
    /// <summary>
    /// EnemyHealth increments the enemy counters on type 1 kills. resetData clears all three enemy
    /// counters, but neither reset touches doorsOpentotal.
    /// </summary>
    public static int totalEnemiesKilled,
        enemiesKilledpLevel,
        enemiesKillfordoor,
        doorsOpenPLevel, doorsOpentotal;
    /// <summary>
    /// Cleared only by resetPerStage; resetData leaves it alone.
    /// </summary>
    public static int cratesBroken;



    /// <summary>
    /// Neither reset method here clears these.
    /// </summary>
    public static int secretsPLevel, secretsTotal;

    public static int stageNum = 1;

    public static int pointBonus;

    public static int Graze;

    public static bool gameoveristrue;

    public static int continuesUsed;
    //Speedruning
    public static bool bossOn, cheatsOn;

    /// <summary>
    /// Seconds accumulated while timerOn is set; neither reset clears it.
    /// </summary>
    public static float timerTing;

    public static bool timerOn;

    

    //Speedruning

    //Bullet Hell fields
    [Header("Bullet Hell stuff")]
    public static bool bhMode = false, bhDamage = false;

    public static int bombsNum = 0;

    public static bool bombUsed = false;

    //Bullet Hell fields

    public static int bombType;



    /// <summary>
    /// The first GameManager to run Awake; later ones destroy themselves.
    /// </summary>
    public static GameManager instance;

    /// <summary>
    /// The statics survive scene loads in any case; this keeps the single HUD-owning object alive
    /// with them. DontDestroyOnLoad applies only to root objects.
    /// </summary>
    private void Awake() {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else {
            Destroy(gameObject);
        }

        
    }
    /// <summary>
    /// Full run reset: Health back to 100, lives and bombs from the starter values, and kills,
    /// graze, bonus, continues and upgrade to zero. cratesBroken, door, secret, timer and stage
    /// values are untouched.
    /// </summary>
    public void resetData()
    {
        Health = 100;
        Lives = starterLives;
        Bombs = starterBombs;
        enemiesKilledpLevel = 0;
        enemiesKillfordoor = 0;
        totalEnemiesKilled = 0;
        Graze = 0;
        pointBonus = 0;
        tookDamage = false;
        lostLife = false;
        continuesUsed = 0;
        upgrade = 0;
        
    }
    /// <summary>
    /// Clears only per-stage counters, keeping Health, Lives, Bombs, total kills and continues, so
    /// progress carries into the next stage.
    /// </summary>
    public void resetPerStage()
    {
        enemiesKilledpLevel = 0;
        enemiesKillfordoor = 0;
        Graze = 0;
        pointBonus = 0;
        tookDamage = false;
        lostLife = false;
        cratesBroken = 0;
        
        doorsOpenPLevel = 0;
        
    }
    // Start is called before the first frame update
    void Start()
    {

        // Runs once on the surviving instance and seeds the same values as resetData for health,
        // lives and bombs.
        enemiesKilledpLevel = 0;
        Health = 100;
        Lives = starterLives;
        Bombs = starterBombs;
        // Update's switch rewrites all nine icons on the first frame, so these three only matter
        // until then.
        lives0.gameObject.SetActive(true);
        lives1.gameObject.SetActive(true);
        lives2.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        _HEALTHTEXT.text = string.Format("{0}",Health);
        // For example, Health at -20 becomes 100, bombs refill, Lives drops from 3 to 2 and
        // lostLife is set. Overkill damage does not carry into the new life.
        if (Health <= 0)
        {
            Health = 100;
            Bombs = starterBombs;
            // Lives is not clamped here; any negative value falls to the default branch, which
            // hides every icon.
            Lives--;
            lostLife = true;
        }
        // Time.deltaTime scales with Time.timeScale, so the timer stops while the game is paused
        // at timeScale 0.
        if (timerOn)
        {
            timerTing += Time.deltaTime;
        }
        else
        {
            timerTing = timerTing;
        }
        // Every case sets all nine icons, so the display never depends on the previous frame's
        // state.
        switch (Lives)
        {
            case 8:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(true);
                lives4.gameObject.SetActive(true);
                lives5.gameObject.SetActive(true);
                lives6.gameObject.SetActive(true);
                lives7.gameObject.SetActive(true);
                lives8.gameObject.SetActive(true);
                break;
            case 7:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(true);
                lives4.gameObject.SetActive(true);
                lives5.gameObject.SetActive(true);
                lives6.gameObject.SetActive(true);
                lives7.gameObject.SetActive(true);
                lives8.gameObject.SetActive(false);
                break;
            case 6:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(true);
                lives4.gameObject.SetActive(true);
                lives5.gameObject.SetActive(true);
                lives6.gameObject.SetActive(true);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            case 5:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(true);
                lives4.gameObject.SetActive(true);
                lives5.gameObject.SetActive(true);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            case 4:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(true);
                lives4.gameObject.SetActive(true);
                lives5.gameObject.SetActive(false);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            case 3:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(true);
                lives4.gameObject.SetActive(false);
                lives5.gameObject.SetActive(false);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            case 2:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(true);
                lives3.gameObject.SetActive(false);
                lives4.gameObject.SetActive(false);
                lives5.gameObject.SetActive(false);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            case 1:
                lives0.gameObject.SetActive(true);
                lives1.gameObject.SetActive(true);
                lives2.gameObject.SetActive(false);
                lives3.gameObject.SetActive(false);
                lives4.gameObject.SetActive(false);
                lives5.gameObject.SetActive(false);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            case 0:
                lives0.gameObject.SetActive(false);
                lives1.gameObject.SetActive(false);
                lives2.gameObject.SetActive(false);
                lives3.gameObject.SetActive(false);
                lives4.gameObject.SetActive(false);
                lives5.gameObject.SetActive(false);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
            // Covers negatives and counts above 8.
            default:
                lives0.gameObject.SetActive(false);
                lives1.gameObject.SetActive(false);
                lives2.gameObject.SetActive(false);
                lives3.gameObject.SetActive(false);
                lives4.gameObject.SetActive(false);
                lives5.gameObject.SetActive(false);
                lives6.gameObject.SetActive(false);
                lives7.gameObject.SetActive(false);
                lives8.gameObject.SetActive(false);
                break;
        }
        // Runs after the life check, so a refill from depleted health shows in the same frame.
        bombsFunc();
    }

    /// <summary>
    /// Same mapping as the life icons but driven by Bombs.
    /// </summary>
    private void bombsFunc() {
        switch (Bombs)
        {
            case 8:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(true);
                bombs4.gameObject.SetActive(true);
                bombs5.gameObject.SetActive(true);
                bombs6.gameObject.SetActive(true);
                bombs7.gameObject.SetActive(true);
                bombs8.gameObject.SetActive(true);
                break;
            case 7:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(true);
                bombs4.gameObject.SetActive(true);
                bombs5.gameObject.SetActive(true);
                bombs6.gameObject.SetActive(true);
                bombs7.gameObject.SetActive(true);
                bombs8.gameObject.SetActive(false);
                break;
            case 6:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(true);
                bombs4.gameObject.SetActive(true);
                bombs5.gameObject.SetActive(true);
                bombs6.gameObject.SetActive(true);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            case 5:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(true);
                bombs4.gameObject.SetActive(true);
                bombs5.gameObject.SetActive(true);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            case 4:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(true);
                bombs4.gameObject.SetActive(true);
                bombs5.gameObject.SetActive(false);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            case 3:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(true);
                bombs4.gameObject.SetActive(false);
                bombs5.gameObject.SetActive(false);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            case 2:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(true);
                bombs3.gameObject.SetActive(false);
                bombs4.gameObject.SetActive(false);
                bombs5.gameObject.SetActive(false);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            case 1:
                bombs0.gameObject.SetActive(true);
                bombs1.gameObject.SetActive(true);
                bombs2.gameObject.SetActive(false);
                bombs3.gameObject.SetActive(false);
                bombs4.gameObject.SetActive(false);
                bombs5.gameObject.SetActive(false);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            case 0:
                bombs0.gameObject.SetActive(false);
                bombs1.gameObject.SetActive(false);
                bombs2.gameObject.SetActive(false);
                bombs3.gameObject.SetActive(false);
                bombs4.gameObject.SetActive(false);
                bombs5.gameObject.SetActive(false);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
            default:
                bombs0.gameObject.SetActive(false);
                bombs1.gameObject.SetActive(false);
                bombs2.gameObject.SetActive(false);
                bombs3.gameObject.SetActive(false);
                bombs4.gameObject.SetActive(false);
                bombs5.gameObject.SetActive(false);
                bombs6.gameObject.SetActive(false);
                bombs7.gameObject.SetActive(false);
                bombs8.gameObject.SetActive(false);
                break;
        }
    }
}
