/*
 * Tracks hit points for an enemy, crate or breakable object and scales them at start by the static
 * GameManager.difficulty. Damage comes in through TakeDamage calls or, for crates only, through
 * hazard triggers. When health reaches zero, the branch chosen by type decides sounds,
 * ScoreManager awards, GameManager counters, gib effects and boss UI. Most branches then schedule
 * Death a tenth of a second later, which destroys the object and rolls item drops. ScoreManager
 * and AudioManager are found by name in Start and used without further checks. Update mirrors
 * health onto an optional slider every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class EnemyHealth : MonoBehaviour
{
    /// <summary>
    /// type selects the death branch in TakeDamage (values 1 to 6 are handled). enemyNum picks the
    /// difficulty health table in Start and the clip in deathSounds.
    /// </summary>
    public int health = 100, enemyNum, type = 1;
    public GameObject GibEffect;
    public int scoreGiven;

    /// <summary>
    /// When set, a type 1 kill also increments GameManager.enemiesKillfordoor.
    /// </summary>
    [SerializeField]
    bool valueforDoors;
    public bool isCrate;

    /// <summary>
    /// DropItem indexes this directly at 0, 1 and 2, so it needs three entries for every roll to
    /// succeed.
    /// </summary>
    [SerializeField]
    GameObject[] itemList;

    /// <summary>
    /// Scratch values for DropItem, overwritten on every call.
    /// </summary>
    private int randNum, itemNum;

    SpriteRenderer sprite;

    ScoreManager scoreManage;
    RemedSword swordHitbox;
    AudioManager audioManage;
    public GameObject scorePopup;
    public TMP_Text popupText;

    /// <summary>
    /// Optional; Update copies health into its value every frame when assigned.
    /// </summary>
    [SerializeField]
    Slider healthbar;
    [SerializeField]
    GameObject bossUi;

    [SerializeField]
    AudioSource DeathSound, HitSound;

    

    [SerializeField]
    GameObject wallIce, iceTexture;

    /// <summary>
    /// Roll kept by deathSounds for enemyNum 1; only a 2 out of 0 to 4 plays the clip, so about one
    /// kill in five.
    /// </summary>
    private int rngNumforDeath;
    // Start is called before the first frame update
    void Start()
    {
        // Both objects must exist under these exact names when Start runs, since later damage and
        // sound paths call them without null checks.
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        audioManage = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        // swordHitbox stays null when player2 is absent; the type 5 branch of TakeDamage reads it.
        if (GameObject.Find("player2") != null)
        {
            swordHitbox = GameObject.Find("player2").GetComponent<RemedSword>();
        }
        // enemyNum 1 adjusts the inspector health, so 100 becomes 90, 100, 110 or 118 for
        // difficulties 1 to 4. enemyNum 2 overwrites it with 30, 50, 63 or 70. Any other enemyNum,
        // or a difficulty outside 1 to 4, keeps the inspector value.
        switch (enemyNum) {
            case 1:
                if (GameManager.difficulty == 1) {
                    health -= 10;
                } else if (GameManager.difficulty == 2) {
                    health = health;
                } else if (GameManager.difficulty == 3) {
                    health += 10;
                } else if (GameManager.difficulty == 4) {
                    health += 18;
                }
                break;

            case 2:
                if (GameManager.difficulty == 1)
                {
                    health = 30;
                }
                else if (GameManager.difficulty == 2)
                {
                    health = 50;
                }
                else if (GameManager.difficulty == 3)
                {
                    health = 63;
                }
                else if (GameManager.difficulty == 4)
                {
                    health = 70;
                }
                break;
            default:
                print("Hi");
                break;
        }
    }
    /// <summary>
    /// Hazards only hurt crates, and only while health is above zero, which stops a second death.
    /// hazType 1, 5 and 6 deal 5, 8 and 10; any other hazType changes nothing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) {
        HazardManager hazardManager = collision.GetComponent<HazardManager>();

        if (hazardManager != null && isCrate && health > 0)
        {
            if (hazardManager.hazType == 1) {
                health -= 5;
                HitSound.Play();
            } else if (hazardManager.hazType == 5) {
                health -= 8;
                HitSound.Play();
            } else if (hazardManager.hazType == 6) {
                health -= 10;
                HitSound.Play();
            }

            // Death runs through Invoke 0.1 s later, so the object lingers briefly while the gib
            // effect spawns at its position.
            if (health <= 0) {
                DeathSound.Play();
                Invoke("Death", .1f);
                if (isCrate)
                {
                    GameManager.cratesBroken++;
                }
                Instantiate(GibEffect, transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Picks an AudioManager clip index by enemyNum and calls PlaySFX, but only when DeathSound is
    /// assigned; DeathSound itself is not played here.
    /// </summary>
    void deathSounds() { 
        if (DeathSound != null) { 
        switch (enemyNum)
            {
                case 1:
                    // The integer overload of Random.Range excludes the upper bound, so this
                    // yields 0 to 4.
                    rngNumforDeath = UnityEngine.Random.Range(0, 5);
                    if (rngNumforDeath == 2) {
                    audioManage.playSound = 8;
                    audioManage.PlaySFX();
                    }

                    break;
                case 2:
                    audioManage.playSound = 9;
                    audioManage.PlaySFX();
                    break;

                case 3:
                    audioManage.playSound = 10;
                    audioManage.PlaySFX();
                    break;
                default:
                    print("No death sound");
                    break;
            }
        }
    }

    /// <summary>
    /// The early return ignores hits once health is at or below zero, so each death branch runs
    /// only once even though Death is delayed. Every accepted hit scores 5 before the death checks.
    /// </summary>
    public void TakeDamage(int damage) {
        if (health <= 0) return;
        health -= damage;
        HitSound.Play();
        scoreManage.UpdateScore(5);
        // A type 1 kill gives 500 plus a difficulty bonus. With scoreGiven 100: difficulty 1 adds
        // 0; 2 adds 100 and the popup shows 100; 3 adds 200 then 100 while the popup shows 200; 4
        // or any other value adds 400 then 100 while the popup shows 400.
        if (type == 1 && health <= 0) {
            deathSounds();
            GameManager.enemiesKilledpLevel++;
            GameManager.totalEnemiesKilled++;
            Invoke("Death", .1f);
            Instantiate(GibEffect, transform.position, Quaternion.identity);
            scoreManage.UpdateScore(500);
            if (GameManager.difficulty == 1) {
                scoreManage.UpdateScore(0);
            } else if (GameManager.difficulty == 2) {
                scoreManage.UpdateScore(scoreGiven);
                if (scorePopup != null) {
                    GameObject popup = Instantiate(scorePopup, transform.position, Quaternion.identity);
                    // The popup prefab must carry its TMP_Text on its first child.
                    TMP_Text textPopup = popup.transform.GetChild(0).GetComponent<TMP_Text>();
                    textPopup.text = scoreGiven.ToString();
                }
            } else if (GameManager.difficulty == 3) {
                scoreManage.UpdateScore(scoreGiven * 2);
                scoreManage.UpdateScore(scoreGiven);
                if (scorePopup != null)
                {
                    GameObject popup = Instantiate(scorePopup, transform.position, Quaternion.identity);
                    TMP_Text textPopup = popup.transform.GetChild(0).GetComponent<TMP_Text>();
                    textPopup.text = (scoreGiven * 2).ToString();
                }
            } else {
                scoreManage.UpdateScore(scoreGiven * 4);
                scoreManage.UpdateScore(scoreGiven);
                if (scorePopup != null)
                {
                    GameObject popup = Instantiate(scorePopup, transform.position, Quaternion.identity);
                    TMP_Text textPopup = popup.transform.GetChild(0).GetComponent<TMP_Text>();
                    textPopup.text = (scoreGiven*4).ToString();
                }
            }
            if (bossUi != null)
            {
                bossUi.SetActive(false);
            }
            if (valueforDoors)
            {
                GameManager.enemiesKillfordoor++;
            }
        }

        // Plays DeathSound directly instead of deathSounds, counts a crate when isCrate is set,
        // and scores 15.
        if (type == 2 && health <= 0) {
            DeathSound.Play();
            Invoke("Death", .1f);
            if (isCrate) {
                GameManager.cratesBroken++;
            }
            Instantiate(GibEffect, transform.position, Quaternion.identity);
            scoreManage.UpdateScore(15);
            
        }
        // Takes 50 from the first Crim_Midboss in the scene and destroys this object at once,
        // skipping Death, so no item drops. It needs a Crim_Midboss present.
        if (type == 3 && health <= 0) {
            FindObjectOfType<Crim_Midboss>().health -= 50;
            Destroy(gameObject);
            scoreManage.UpdateScore(5);
            
        }

        if (type == 4 && health <= 0) { //Mechaniod
            DeathSound.Play();
            Invoke("Death", .1f);
            Instantiate(GibEffect, transform.position, Quaternion.identity);
            scoreManage.UpdateScore(16);
        }

        // Dies only when the player's RemedSword reports transferNum 2. It then shows the ice
        // texture, removes the ice wall and destroys this object immediately, without a drop.
        if (type == 5 && health <= 0 && swordHitbox.transferNum == 2)
        {
            
            
            iceTexture.SetActive(true);
            Destroy(wallIce);
            
            Destroy(gameObject);
        }
        // Scores 5000 and hides the boss UI; no Death is scheduled, so the object is not destroyed
        // here.
        if (type == 6 && health <= 0)
        {
            scoreManage.UpdateScore(5000);
            if (bossUi != null) { 
            bossUi.SetActive(false);
            }


        }
    }

    /// <summary>
    /// Both branches drop items. Destroy takes effect after the current frame, so DropItem still
    /// reads a valid position.
    /// </summary>
    void Death() {
        Destroy(gameObject);
        if (isCrate)
        {
            DropItem();
        } else { 
            DropItem();
        }
    }

    /// <summary>
    /// The roll spans 0 to 100. A roll of 0 spawns nothing and 1 to 100 spawn item 0. A roll of 10
    /// to 30 also spawns item 2, and 50 to 100 also spawns item 1. For example, 20 gives items 0
    /// and 2, and 75 gives items 0 and 1.
    /// </summary>
    public void DropItem()
    {
        randNum = UnityEngine.Random.Range(0, 101);
        Debug.Log("Random Number is " + randNum);
        if (randNum >= 1)
        {
            itemNum = 0;
            Instantiate(itemList[itemNum], transform.position, Quaternion.identity);
        }
        if (randNum >= 50)
        {
            itemNum = 1;
            Instantiate(itemList[itemNum], transform.position, Quaternion.identity);
        }
        if (randNum >= 10 && randNum <= 30)
        {
            itemNum = 2;
            Instantiate(itemList[itemNum], transform.position, Quaternion.identity);
        }
    }
    /// <summary>
    /// Polls health rather than updating on damage, so the bar also reflects the difficulty scaling
    /// done in Start.
    /// </summary>
    void Update() {
        if (healthbar != null) { 
        healthbar.value = health;
        }
    }
}
