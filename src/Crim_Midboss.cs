/*
 * Runs a midboss that copies its health into a slider each frame and, once bossOn is set, fires a
 * big laser on a repeating on/off cycle. On difficulty 4 it also spawns crimlutes enemies from
 * three gun points every five seconds. It swaps wing sprites and damage points when openWings or
 * closeWings is called. Health falls in two steps: reaching exactly 50 starts a five-second delay
 * that drops it to 0, and the frame that sees 0 awards score, spawns explosions and destroys the
 * boss and its separate parts.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class Crim_Midboss : MonoBehaviour
{
    private ScoreManager scoreManage;
    public int health;
    [SerializeField] private Slider healthbar;
    [SerializeField] private GameObject bossUi;
    public bool bossOn;

    [SerializeField] private Transform gunPoint1;
    [SerializeField] private Transform gunPoint2;
    [SerializeField] private Transform gunPoint3;
    [SerializeField] private GameObject crimlutes_enemy;
    private float timerForCrim;

    [SerializeField] private GameObject crimHead;
    [SerializeField] private GameObject crimEye1;
    [SerializeField] private GameObject crimEye2;
    [SerializeField] private GameObject crimBody;
    [SerializeField] private GameObject crimWing1;
    [SerializeField] private GameObject crimWing2;
    [SerializeField] private GameObject crimBlade1;
    [SerializeField] private GameObject crimBlade2;
    [SerializeField] private GameObject crimWingOpen1;
    [SerializeField] private GameObject crimWingOpen2;
    [SerializeField] private GameObject dmgPoint1;
    [SerializeField] private GameObject dmgPoint2;
    [SerializeField] private GameObject crimEyeDestroyed1;
    [SerializeField] private GameObject crimEyeDestroyed2;
    [SerializeField] private Transform explosionPos;
    [SerializeField] private GameObject deathExplosion;
    [SerializeField] private GameObject bigLaser;
    private bool onetime;

    private Animator enemyAnim;
    private float timer;
    private Vector2 direction;

    void Awake()
    {
        enemyAnim = GetComponent<Animator>();
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
    }

    /// <summary>
    /// attack2 and disabledAttack2 schedule each other by name, so the laser stays on 5 s, then off
    /// 4 s, without end; renaming either method breaks the Invoke strings.
    /// </summary>
    void attack2(){
        bigLaser.SetActive(true);
        Invoke("disabledAttack2", 5f);
    }
    void disabledAttack2(){
        bigLaser.SetActive(false);
        Invoke("attack2", 4f);
    }
    void Start()
    {
        bigLaser.SetActive(false);
        crimWingOpen1.SetActive(false);
        crimWingOpen2.SetActive(false);
        dmgPoint1.SetActive(false);
        dmgPoint2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        timerForCrim += Time.deltaTime;
        direction = (transform.localRotation * Vector2.right).normalized;
        healthbar.value = health;

        if(health == 50){//if head is about to die
            timer += Time.deltaTime;
            // timer advances only while health is exactly 50; for example, once 50 has been held
            // for just over 5 s, health becomes 0 and 100 points are awarded.
            if(timer > 5f){//delay removal of part so that the player can recognize what they have destroyed and so that its not too annoying
                health -= 50;
                bossUi.SetActive(false);
                scoreManage.UpdateScore(100);
                bossOn = false;
            }
        }
        // Destroy takes effect at the end of the frame, so the lines below still run;
        // deathExplosion is spawned twice, once at explosionPos and once at transform.position
        // through Explosion.
        if(health == 0){
            scoreManage.UpdateScore(1000);
            Instantiate(deathExplosion,explosionPos.position, Quaternion.identity);
            Destroy(this.gameObject);
            Destroy(crimHead);
            Destroy(bigLaser);
            Destroy(crimBlade1);
            Destroy(crimBlade2);
            bossUi.SetActive(false);
            Explosion();
        }
        // onetime stops the laser chains from being scheduled again on every frame while bossOn
        // stays true.
        if(bossOn && !onetime){
            onetime = true;
            Invoke("attack2", 4f);
            Invoke("disabledAttack2", 8f);
        }
        // timerForCrim keeps counting before bossOn is set, so the first volley can fire on the
        // first frame in which bossOn is true.
        if(timerForCrim > 5f && bossOn &&(GameManager.difficulty == 4)){
            timerForCrim = 0;
            Shooting();
        }
    }

    private void Shooting(){
        Instantiate(crimlutes_enemy, gunPoint1.position, Quaternion.identity);
        Instantiate(crimlutes_enemy, gunPoint2.position, Quaternion.identity);
        Instantiate(crimlutes_enemy, gunPoint3.position, Quaternion.identity);
    }

    private void Explosion(){
        Instantiate(deathExplosion, transform.position, Quaternion.identity);//create explosion
    }
    /// <summary>
    /// Opening the wings exposes dmgPoint1 and dmgPoint2, and closeWings hides them again; the
    /// Animator bool wingOpen is kept in step with both.
    /// </summary>
    public void openWings(){
        crimWingOpen1.SetActive(true);
        crimWingOpen2.SetActive(true);
        crimWing1.SetActive(false);
        crimWing2.SetActive(false);
        dmgPoint1.SetActive(true);
        dmgPoint2.SetActive(true);
        enemyAnim.SetBool("wingOpen", true);
    }
    public void closeWings(){
        crimWingOpen1.SetActive(false);
        crimWingOpen2.SetActive(false);
        crimWing1.SetActive(true);
        crimWing2.SetActive(true);
        dmgPoint1.SetActive(false);
        dmgPoint2.SetActive(false);
        enemyAnim.SetBool("wingOpen", false);
    }
}
