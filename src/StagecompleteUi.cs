/*
 * Runs the stage-complete screen. It shows bonus and penalty text from GameManager statics, works
 * out a penalty once, and sets badge flags from per-stage thresholds that are checked every frame.
 * Presses of "Submit" step through it: the first press adds the base bonuses to ScoreManager, and
 * the second adds badge and difficulty points, destroys LevelInfo and loads the next scene. The
 * flags as they stand at the second press decide the payout, and Start needs objects named
 * "LevelInfo" and "ScoreManager" plus one tagged "Manager".
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class StagecompleteUi : MonoBehaviour
{
    [SerializeField]
    private TMP_Text pBonus;
    [SerializeField]
    private TMP_Text sBonus;
    [SerializeField]
    private TMP_Text gBonus;
    [SerializeField]
    private TMP_Text penalty;
    [SerializeField]
    private GameObject perfectRound;
    [SerializeField]
    private TMP_Text stageLabel;
    [SerializeField]
    private GameObject panel;

    /// <summary>
    /// These flags make each step of the Submit sequence apply its score once, even though Update
    /// keeps running.
    /// </summary>
    private ScoreManager scoreManage;
    private bool onetime, onetime2;

    /// <summary>
    /// Counts "Submit" presses: 1 triggers the base payout and 2 the bonuses and the scene change.
    /// </summary>
    private int startNum;

    /// <summary>
    /// Badge flags that the per-frame checks only ever set to true, so a condition met on any frame
    /// before the second press still pays out.
    /// </summary>
    private bool MrFreeman, CloseSave, Link, Sadist, Pacifist;

    /// <summary>
    /// Added up once by calculatePP, shown as is, and taken from the score at ten points per unit.
    /// </summary>
    private int playerPenalty;

    private bool showPP;

    /// <summary>
    /// Worked out again each frame in Update; perfectRoundcheck reads it.
    /// </summary>
    public bool perfectedRound;

    [SerializeField]
    private AudioSource prSound;
    [SerializeField]
    private AudioSource soundEffect;
    private bool calculateOnce;

    private LevelInfo levelInfo;
    private GameManager gameManager;

    public BonusRewards bonusRewards;

    /// <summary>
    /// calculateOnce makes the penalty add up only once: a lost life costs 5, difficulty 1 costs 5,
    /// 3 starting lives cost 3 and 4 cost 6. For example, a lost life on difficulty 1 with 4 lives
    /// gives 16, taken off later as 160 points.
    /// </summary>
    private void calculatePP()
    {
        if (!calculateOnce)
        {
            calculateOnce = true;
            if (GameManager.lostLife)
            {
                playerPenalty += 5;
            }
            if (GameManager.difficulty == 1)
            {
                playerPenalty += 5;
            }
            if (GameManager.starterLives == 3)
            {
                playerPenalty += 3;
            }
            if (GameManager.starterLives == 4)
            {
                playerPenalty += 6;
            }

        }
        
    }

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null when no object has that name, so a missing object makes the
        // GetComponent call here throw.
        levelInfo = GameObject.Find("LevelInfo").GetComponent<LevelInfo>();
        gameManager = GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>();
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        pBonus.text = string.Format($"\"Points\" Bonus - +{GameManager.pointBonus} x 10");
        gBonus.text = string.Format($"\"Graze\" Bonus - +{GameManager.Graze}");
        // playerPenalty is still 0 at this point, because calculatePP first runs in Update; the
        // text stays hidden until a penalty exists.
        penalty.text = string.Format($"Player Penalty - -{playerPenalty}");
        penalty.enabled = false;
        perfectRound.SetActive(false);
        // Checking crates here lets the crate badge show on the first frame.
        crateCheck();
    }

    /// <summary>
    /// Picks the headline from the stage name, the kill count and playerId. Reaching the stage's
    /// threshold (42, 33 or 34) reads as CLEARED and fewer kills as passed. playerId 1 picks one
    /// character name and any other id the other, and unknown stages get the default text.
    /// </summary>
    void changeText()
    {
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.enemiesKilledpLevel >= 42)
                {
                    if (GameManager.playerId == 1)
                    {
                        stageLabel.text = string.Format("Deciro has CLEARED \"Crimson Valley\"");
                    }
                    else
                    {
                        stageLabel.text = string.Format("Remed has CLEARED \"Crimson Valley\"");
                    }
                }
                else
                {
                    if (GameManager.playerId == 1)
                    {
                        stageLabel.text = string.Format("Deciro has passed \"Crimson Valley\"");
                    }
                    else
                    {
                        stageLabel.text = string.Format("Remed has passed \"Crimson Valley\"");
                    }
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.enemiesKilledpLevel >= 33)
                {
                    if (GameManager.playerId == 1)
                    {
                        stageLabel.text = string.Format("Deciro has CLEARED \"Valley of the Ghosts\"");
                    }
                    else
                    {
                        stageLabel.text = string.Format("Remed has CLEARED \"Valley of the Ghosts\"");
                    }
                }
                else
                {
                    if (GameManager.playerId == 1)
                    {
                        stageLabel.text = string.Format("Deciro has passed \"Valley of the Ghosts\"");
                    }
                    else
                    {
                        stageLabel.text = string.Format("Remed has passed \"Valley of the Ghosts\"");
                    }
                }
            break;

            case "Sewage Riverside":
                if (GameManager.enemiesKilledpLevel >= 34)
                {
                    if (GameManager.playerId == 1)
                    {
                        stageLabel.text = string.Format("Deciro has CLEARED \"Sewage Riverside\"");
                    }
                    else
                    {
                        stageLabel.text = string.Format("Remed has CLEARED \"Sewage Riverside\"");
                    }
                }
                else
                {
                    if (GameManager.playerId == 1)
                    {
                        stageLabel.text = string.Format("Deciro has passed \"Sewage Riverside\"");
                    }
                    else
                    {
                        stageLabel.text = string.Format("Remed has passed \"Sewage Riverside\"");
                    }
                }
            break;

            default:
                stageLabel.text = string.Format("What...");
            break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt each frame so the text follows changes to the GameManager statics.
        changeText();
        pBonus.text = string.Format($"\"Points\" Bonus -: +{GameManager.pointBonus} x 10");
        gBonus.text = string.Format($"\"Graze\" Bonus -: +{GameManager.Graze}");
        penalty.text = string.Format($"Player Penalty -: -{playerPenalty}");

        calculatePP();

        // showPP is set only below this check, so the penalty line appears one frame after the
        // penalty turns positive and then stays visible.
        if (showPP)
        {
            penalty.enabled = true;
        }

        if (playerPenalty >= 1)
        {
            showPP = true;
        }

        // A perfect round needs no damage, exactly 42 kills and no continues used; the kill count
        // is compared with 42 on every stage.
        if (!GameManager.tookDamage && GameManager.enemiesKilledpLevel == 42 && GameManager.continuesUsed == 0)
        {
            perfectedRound = true;
        }
        else
        {
            perfectedRound = false;
        }

        // Each press adds to startNum and shows the panel; presses after the second push startNum
        // past 2 with no further effect.
        if (Input.GetButtonDown("Submit"))
        {
            startNum++;
            panel.SetActive(true);
        }
        if (!onetime2 && startNum == 1)
        {
            // Base payout is the point bonus times 10, a flat 500, the graze count, and minus ten
            // points per penalty unit. For example, pointBonus 12, Graze 40 and penalty 5 give 120
            // + 500 + 40 - 50 = 610.
            scoreManage.UpdateScore(GameManager.pointBonus * 10);
            scoreManage.UpdateScore(500);
            scoreManage.UpdateScore(GameManager.Graze);
            scoreManage.UpdateScore(-playerPenalty * 10);
            onetime2 = true;
            panel.SetActive(true);
        }

        if (!onetime && startNum == 2)
        {
            onetime = true;

            if (MrFreeman == true)
            {
                scoreManage.UpdateScore(100);
            }

            if (CloseSave == true)
            {
                scoreManage.UpdateScore(5000);
            }

            if (Link == true)
            {
                scoreManage.UpdateScore(200);
            }

            if (Sadist == true)
            {
                scoreManage.UpdateScore(5000);
            }

            // Difficulty bonus is 1, 20, 100 or 500 points for levels 1 to 4; any other value adds
            // nothing.
            if (GameManager.difficulty == 1)
            {
                scoreManage.UpdateScore(1);
            }
            if (GameManager.difficulty == 2)
            {
                scoreManage.UpdateScore(20);
            }
            if (GameManager.difficulty == 3)
            {
                scoreManage.UpdateScore(100);
            }
            if (GameManager.difficulty == 4)
            {
                scoreManage.UpdateScore(500);
            }

            // levelInfo.stageName can still be read below, because Destroy takes effect only at
            // the end of the frame.
            Destroy(LevelInfo.instance.gameObject);

            //move to next stage
            switch (levelInfo.stageName)
            {
                case "Crimson Valley":
                // After the first stage, health for the next stage depends on the penalty: 0 sets
                // it to 100, exactly 5 sets it to 50, and any other total leaves it as it is
                // before the per-stage reset and the load of "S2D_main".
                if (playerPenalty == 0)
                {
                    GameManager.Health = 100;
                }
                else if (playerPenalty == 5)
                {
                    GameManager.Health = 50;
                }
                else
                {
                    print("fuck you");
                }
                    gameManager.resetPerStage();
                    SceneManager.LoadScene("S2D_main");
                break;

                default:
                    // Any other stage ends the run; resetData still reaches the gameManager
                    // fetched in Start, because both Destroy and LoadScene take effect only after
                    // this frame's code.
                    Destroy(GameObject.Find("DontDelete"));
                    Destroy(GameObject.Find("GameManager"));
                    SceneManager.LoadScene("Demo_Over");
                    gameManager.resetData();
                break;
            }
        }
        #region bonus
        crateCheck();
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.cratesBroken >= 15)
                {
                    bonusRewards.crateB.SetActive(true);
                    MrFreeman = true;
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.cratesBroken >= 8)
                {
                    bonusRewards.crateB.SetActive(true);
                    MrFreeman = true;
                }
            break;
        }
        
        // CloseSave is given only when health is exactly 1 on some frame while this screen is
        // shown.
        if (GameManager.Health == 1)
        {
            CloseSave = true;
            bonusRewards.closeSaveB.SetActive(true);
        }
        doorCheck();
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.doorsOpenPLevel == 15)
                {
                    bonusRewards.linkB.SetActive(true);
                    Link = true;
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.doorsOpenPLevel == 9)
                {
                    bonusRewards.linkB.SetActive(true);
                    Link = true;
                }
            break;
        }
        
        pacifistCheck();
        // Pacifist needs zero kills in the level.
        if (GameManager.enemiesKilledpLevel == 0)
        {
            bonusRewards.pacifistB.SetActive(true);
            Pacifist = true;
        }
        // sadistCheck covers only the first two stages, and the switch that follows also handles
        // Sewage Riverside at 34 kills, the same thresholds changeText uses for CLEARED.
        sadistCheck();
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.enemiesKilledpLevel >= 42)
                {
                    bonusRewards.sadistB.SetActive(true);
                    Sadist = true;
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.enemiesKilledpLevel >= 33)
                {
                    bonusRewards.sadistB.SetActive(true);
                    Sadist = true;
                }
            break;

            case "Sewage Riverside":
                if (GameManager.enemiesKilledpLevel >= 34)
                {
                    bonusRewards.sadistB.SetActive(true);
                    Sadist = true;
                }
            break;
        }
        // Difficulties 1 to 4 show the easy, normal, hard and berzerk badges, and any other value
        // also shows berzerk.
        switch (GameManager.difficulty)
        {
            case 1:
                bonusRewards.easyB.SetActive(true);
            break;
            case 2:
                bonusRewards.normalB.SetActive(true);
            break;
            case 3:
                bonusRewards.hardB.SetActive(true);
            break;
            case 4:
                bonusRewards.berzerkB.SetActive(true);
            break;
            default:
                bonusRewards.berzerkB.SetActive(true);
            break;
        }
        #endregion
    }
    /// <summary>
    /// Crate thresholds are 15 in Crimson Valley and 8 in Valley of the Ghosts; other stages never
    /// get the crate badge.
    /// </summary>
    void crateCheck()
    {
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.cratesBroken >= 15)
                {
                    bonusRewards.crateB.SetActive(true);
                    MrFreeman = true;
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.cratesBroken >= 8)
                {
                    bonusRewards.crateB.SetActive(true);
                    MrFreeman = true;
                }
            break;
        }
    }

    /// <summary>
    /// The door bonus needs an exact count, 15 in Crimson Valley and 9 in Valley of the Ghosts, so
    /// opening more doors does not qualify.
    /// </summary>
    void doorCheck()
    {
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.doorsOpenPLevel == 15)
                {
                    bonusRewards.linkB.SetActive(true);
                    Link = true;
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.doorsOpenPLevel == 9)
                {
                    bonusRewards.linkB.SetActive(true);
                    Link = true;
                }
            break;
        }
    }

    void sadistCheck()
    {
        switch (levelInfo.stageName)
        {
            case "Crimson Valley":
                if (GameManager.enemiesKilledpLevel >= 42)
                {
                    bonusRewards.sadistB.SetActive(true);
                    Sadist = true;
                }
            break;

            case "Valley of the Ghosts":
                if (GameManager.enemiesKilledpLevel >= 33)
                {
                    bonusRewards.sadistB.SetActive(true);
                    Sadist = true;
                }
            break;
        }
    }
    void pacifistCheck()
    {
        if (GameManager.enemiesKilledpLevel == 0)
        {
            bonusRewards.pacifistB.SetActive(true);
            Pacifist = true;
        }
    }
    /// <summary>
    /// Shows the perfect-round badge and plays prSound only if perfectedRound is true when called;
    /// each further call plays the sound again.
    /// </summary>
    public void perfectRoundcheck()
    {
        if (perfectedRound)
        {
            perfectRound.SetActive(true);
            prSound.Play();
        }
    }

    public void playAudio()
    {
        soundEffect.Play();
    }

    #region Player Rank
    bool pRankCheck;
    private int calculatepRank;

    /// <summary>
    /// Counts four conditions: all of levelInfo.maxEnemies killed, exactly 5 secrets, no life lost,
    /// and timerTing at or under levelInfo.parTime. Only a full count of 4 sets pRankCheck.
    /// </summary>
    void plainRankCheck()
    {
        if (GameManager.enemiesKilledpLevel == levelInfo.maxEnemies)
        {
            calculatepRank++;
        }
        if (GameManager.secretsPLevel == 5)
        {
            calculatepRank++;
        }
        if (GameManager.lostLife == false)
        {
            calculatepRank++;
        }
        if (GameManager.timerTing <= levelInfo.parTime)
        {
            calculatepRank++;
        }
        
        if (calculatepRank == 4)
        {
            pRankCheck = true;
        }
    }
    #endregion
}
