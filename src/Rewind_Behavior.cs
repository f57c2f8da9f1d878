/*
 * Runs a two-phase boss whose attack loop is a chain of Invoke calls. Each chooseAttack picks a
 * random attack, and that attack schedules the next pick. Phase one runs while lives is 1 and
 * phase two while lives is 0. When health falls to a threshold a spell card is enabled instead,
 * and since nothing reschedules the picker, the loop stops. Update mirrors health, lives and the
 * timer to the UI, handles the phase change and death once each through flags, and counts down
 * timerValue, whose expiry forces health or lives forward.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class Rewind_Behavior : MonoBehaviour
{
    public Slider healthbar;
    [SerializeField] private TMP_Text bossLives;
    [SerializeField] private TMP_Text timerText;
    public int health = 100;
    public int lives = 1;
    public int timerValue = 60;

    [SerializeField] private GameObject bonusUi;
    [SerializeField] private GameObject molCardBonustxt;
    [SerializeField] private GameObject standardBonustxt;
    [SerializeField] private GameObject molCardBonusScore;
    public float rngLevel;
    public float rngLevel2;
    [SerializeField] private GameObject background;
    [SerializeField] private GameObject molCardFlash;
    public GameObject l1a1, l1a2, l1a3, l1a4;
    public GameObject molCard1;
    public GameObject molCard1Easy;
    public GameObject molCard2;
    public GameObject molCard2Easy;
    public GameObject molCard2Berzerk;
    public GameObject l0a1, l0a2;
    [SerializeField] private GameObject deathParticle;
    private DialogueTrigger triggerThing;
    private ScoreManager scoreManage;
    private Animator rAnimator;
    private bool onetime;
    [SerializeField] private GameObject molCardEffect1;
    [SerializeField] private GameObject molCardEffect1easy;
    [SerializeField] private GameObject molCardEffect2;
    [SerializeField] private GameObject molCardEffect2easy;
    [SerializeField] private GameObject molCardEffect2berzerk;
    /// <summary>
    /// Drains at 300 per unpaused second, so timerValue drops by one each second; at 60 fps each
    /// frame removes 5.
    /// </summary>
    float timeCD = 300;
    int countdownNum = 1;

    [SerializeField] AudioSource damageSound;
    [SerializeField] AudioSource attackSummon;
    [SerializeField] AudioSource deathSound;
    [SerializeField] AudioSource gibSound;
    bool triggerSoundOnce=false;
    // Start is called before the first frame update
    void Start()
    {
        triggerThing = GameObject.Find("EndDialog").GetComponent<DialogueTrigger>();
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        rAnimator = GetComponent<Animator>();
        Invoke("chooseAttack", 1.1f);
    }
    private void chooseAttack()
    {
        attackSummon.Play();
        if(lives==1){
            // The integer Range excludes its maximum, giving 1 to 4.
            rngLevel = Random.Range(1,5);
        }else{rngLevel = 0;}
        // At 25 health or less, rngLevel becomes 0, so no regular attack runs and chooseAttack is
        // never scheduled again.
        if(health <= 25 && lives == 1){
            rAnimator.SetBool("spellcard1",true);
            Instantiate(molCardFlash,new Vector3(0f,0f,0f),Quaternion.identity);
            rngLevel =0;
            MOLCARD1();
            background.SetActive(false);
        }
        if(rngLevel==1){
            attack1();
        }
        if(rngLevel==2){
            attack2();
        }
        if(rngLevel==3){
            attack3();
        }
        if(rngLevel==4){
            attack4();
        }
    }
     private void chooseAttack2()
    {
        attackSummon.Play();
        if(lives==0){
            // Gives 1 or 2; when lives isn't 0, rngLevel2 keeps its previous value.
            rngLevel2 = Random.Range(1,3);
        }
        if(health <= 38 && lives == 0){
            rAnimator.SetBool("spellcard1",true);
            Instantiate(molCardFlash,new Vector3(0f,0f,0f),Quaternion.identity);
            rngLevel2=0;
            // Difficulty 4 gets the berserk card, 1 gets the easy card, and every other value gets
            // the standard one.
            if (GameManager.difficulty == 4){
                molCard2Berzerkk(); 
            }
            else if(GameManager.difficulty == 1){
                molCardEffect2easy.SetActive(true);
                molCard2Easy.SetActive(true);
            }
            else{
                MOLCARD2();
            }
            
            background.SetActive(false);
        }
        if(rngLevel2==1){
            attack5();
        }
        if(rngLevel2==2){
            attack6();
        }
    }
    private void MOLCARD1(){
        if(GameManager.difficulty==1){
            molCardEffect1easy.SetActive(true);
            molCard1Easy.SetActive(true);
        }
        else{
           molCardEffect1.SetActive(true);
        molCard1.SetActive(true); 
        }
        
    }
    private void MOLCARD2(){
        molCardEffect2.SetActive(true);
        molCard2.SetActive(true);
    }
    private void molCard2Berzerkk(){
        molCardEffect2berzerk.SetActive(true);
        molCard2Berzerk.SetActive(true);
    }
    void attack1(){
        l1a1.SetActive(true);
        // The attack stays active for 1 s, and the next pick comes at 2 s.
        Invoke("stopAttack",1f);
        Invoke("chooseAttack", 2f);
    }
    void attack2(){
        // On difficulty 1 this attack spawns nothing and only waits 3 s.
        if(GameManager.difficulty ==1){
            Invoke("chooseAttack", 3f);
        }
        else{
            Instantiate(l1a2);
            Invoke("chooseAttack", 1f);
        }
    }
    void attack3(){
        Instantiate(l1a3);
        Invoke("chooseAttack", 2f);
    }
    void attack4(){
        l1a4.SetActive(true);
        Invoke("stopAttack",0.6f);
        Invoke("chooseAttack", 1f);
    }
    void attack5(){
        l0a1.SetActive(true);
        Invoke("stopAttack",1f);
        Invoke("chooseAttack2", 1f);
    }
    void attack6(){
        Instantiate(l0a2);
        Invoke("chooseAttack2", 2f);
    }

    private void stopAttack()
    {
        // Turns off all three toggled attacks, whichever one was started.
        l1a1.SetActive(false);
        l1a4.SetActive(false);
        l0a1.SetActive(false);
    }
    public void TakeDamage(int damage)
    {
        // Each hit scores 10. At 0 or below one life is lost and 100 is added, so excess damage
        // carries over: health 5 hit for 10 becomes -5, then 95 with one fewer life.
        health -= damage;
         scoreManage.UpdateScore(10);
        if (health <= 0)
        {
            lives -=1;
            health+=100;
        }
    }
     private void enableBonusUi()
    {
        bonusUi.SetActive(true);
        standardBonustxt.SetActive(true);
        // The extra bonus is shown only if the player lost no life and used no bomb.
        if(GameManager.lostLife==false && GameManager.bombUsed == false){
            molCardBonustxt.SetActive(true);
            molCardBonusScore.SetActive(true);
        }
        
        Invoke("disableBonusUi",1f);
    }
    private void disableBonusUi()
    {
        bonusUi.SetActive(false);
         molCardBonustxt.SetActive(false);
         molCardBonusScore.SetActive(false);
        // Clears bhDamage and bombUsed so the next phase's no-bomb check starts fresh; lostLife is
        // not cleared.
        GameManager.bhDamage = false;
        GameManager.bombUsed = false;
    }
    void Update()
    {
       healthbar.value = health;
        bossLives.text = string.Format("{0}", lives);
        timerText.text = string.Format("{0}", timerValue);
        // The phase-one cards are hidden every frame, while onetime limits the bonus, the 1000
        // points (plus 1500 without losses or bombs) and the start of chooseAttack2 to once.
        if(lives==0){
            molCard1.SetActive(false);
            molCard1Easy.SetActive(false);
            if(onetime==false){
                enableBonusUi();
                onetime=true;
                background.SetActive(true);
                scoreManage.UpdateScore(1000);
                 if(GameManager.lostLife==false && GameManager.bombUsed == false){
                    scoreManage.UpdateScore(1500);
                }
                chooseAttack2();
            }
            
        }

        // triggerSoundOnce limits the death bonus, the 1000 points (plus 1850) and the sounds to
        // once.
        if(lives<=-1){
            gameObject.SetActive(false);
            Instantiate(deathParticle, gameObject.transform.position,Quaternion.identity);
            molCard2.SetActive(false);
            molCard2Berzerk.SetActive(false);
            molCard2Easy.SetActive(false);
            triggerDialog();
            if(triggerSoundOnce == false){
                triggerSoundOnce = true;
                enableBonusUi();
                scoreManage.UpdateScore(1000);
                if(GameManager.lostLife==false && GameManager.bombUsed == false){
                    scoreManage.UpdateScore(1850);
                }
                gibSound.Play();
                deathSound.Play();
            }
           
        }
        // While paused, countdownNum is 0, so timeCD stops draining.
        if (PauseUi.gameIsPaused){
            countdownNum = 0;
        }else{countdownNum = 1;}
        timeCD-=countdownNum * 300 * Time.deltaTime;
        if(timeCD <=0){
            timeCD = 300;
        timerValue-=1;
        }
        // At 0, lives 1 with 26+ health drops to 25, which triggers the card on the next pick.
        // Lives 1 at 25 or less moves to phase two. Lives 0 with 39+ health drops to 38. Otherwise
        // health is set to 0, though lives changes only through TakeDamage.
        if (timerValue == 0){
            if(lives==1 && health >= 26){
                timerValue = 70;
                health = 25;
            }
            else if(lives==1 && health <= 25){
                timerValue = 70;
                health = 100;
                lives = 0;
            }
            else if(lives==0 && health >= 39){
                timerValue = 50;
                health = 38;
            }
            else if(lives==0 && health <=38){
                timerValue = 99;
                health = 0;
            }
        }
    }
    public void triggerDialog(){
        triggerThing.StartDialogue();
        triggerThing.freezeScreen();
    }
    
     /// <summary>
     /// Only plays the sound; health changes only through TakeDamage.
     /// </summary>
     void OnTriggerEnter2D(Collider2D collision){
        if(collision.CompareTag("Projectile")){
            damageSound.Play();
        }
    }
}
