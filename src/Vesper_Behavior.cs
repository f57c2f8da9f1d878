/*
 * Runs a two-phase boss whose health, lives and timerValue live in a shared BossHealth component.
 * Phase one uses chooseAttack1 while lives is 1, and phase two uses chooseAttack2 while lives is
 * 0. Toggled attacks end in stopAttack, which calls the picker for the current phase again, while
 * spawned prefabs reschedule the picker with Invoke. Crossing a health threshold enables a spell
 * card and leaves no attack scheduled. Update applies timer expiry, the phase change and death,
 * with debounce flags making the bonus and score happen once.
 */
using UnityEngine;

public class Vesper_Behavior : MonoBehaviour
{
    public float rngLevel;
    public float rngLevel2;
    private DialogueTrigger triggerThing;
    [SerializeField] private BossHealth bossData;
    [SerializeField] private GameObject background;
    [SerializeField] private GameObject molCardFlash;
    [SerializeField] private GameObject molCardeffect1;
    [SerializeField] private GameObject molCardeffect2;
    [SerializeField] private GameObject bonusUi;
    [SerializeField] private GameObject molCardBonustxt;
    [SerializeField] private GameObject standardBonustxt;
    [SerializeField] private GameObject molCardBonusScore;
    private ScoreManager scoreManage;
    bool debounce1,debounce2;
    
    private Animator vAnimator;
    public GameObject l1a1, l1a2, l1a3, l1a4, l1a5;
    public GameObject molCard1;
    public GameObject l0a1, l0a2;
    public GameObject molCard2;
    [SerializeField] private GameObject deathParticle;

    [SerializeField] AudioSource attackSummon;
    [SerializeField] AudioSource deathSound;
    [SerializeField] AudioSource gibSound;

    void Start()
    {
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        triggerThing = GameObject.Find("EndDialog").GetComponent<DialogueTrigger>();
        Invoke("chooseAttack1", 1.2f);
        vAnimator = GetComponent<Animator>();
    }

    private void chooseAttack1()
    {
        attackSummon.Play();
        if(bossData.lives==1){
            // Gives 1 to 5, since the integer maximum is excluded.
            rngLevel = Random.Range(1,6);
        }else{rngLevel = 0;}
         // At 28 health or less, rngLevel is 0, so no attack runs and the loop ends.
         if(bossData.health <= 28 && bossData.lives ==1){
            rngLevel = 0;
            Instantiate(molCardFlash,new Vector3(0f,0f,0f),Quaternion.identity);
            molCardeffect1.SetActive(true);
            background.SetActive(false);
            molCard1.SetActive(true);
        }
        if(rngLevel==1){
            l1a1.SetActive(true);
            // Difficulties 1 and 2 both end after 1.5 s, and every other value after 2 s.
            if(GameManager.difficulty == 1){
           Invoke("stopAttack", 1.5f); 
            }
            else if(GameManager.difficulty == 2){
            Invoke("stopAttack", 1.5f); 
            }
            else{
            Invoke("stopAttack", 2f);
            }

        }
        if(rngLevel==2){
            Instantiate(l1a2);
            Invoke("chooseAttack1", 2f);
        }
        if(rngLevel==3){
            l1a3.SetActive(true);
            Invoke("stopAttack", 1.8f);
        }
        if(rngLevel==4){
            Instantiate(l1a4);
            Invoke("chooseAttack1", 2f);
        }
        if(rngLevel==5){
            Instantiate(l1a5);
            Invoke("chooseAttack1", 2f);
        }
    }
    private void chooseAttack2()
    {
        attackSummon.Play();
        // When health is 33 or less, rngLevel2 stays 0 and no attack runs. When lives isn't 0,
        // neither branch sets it and the old value is used.
        if(bossData.health <= 33 && bossData.lives ==0){
            rngLevel2 = 0;
            Instantiate(molCardFlash,new Vector3(0f,0f,0f),Quaternion.identity);
            molCardeffect2.SetActive(true);
            background.SetActive(false);
            molCard2.SetActive(true);
        }
        if(bossData.lives==0 && bossData.health > 33){
            rngLevel2 = Random.Range(1,3);
        }
        if(rngLevel2==1){
            l0a1.SetActive(true);
            Invoke("stopAttack", 1.5f);
        }
        if(rngLevel2==2){
            l0a2.SetActive(true);
            Invoke("stopAttack", 1.5f);
        }
    }
    /// <summary>
    /// Ends the toggled attacks and picks the next one by the current lives. Example: if a life is
    /// lost during l1a1, lives is 0 here and chooseAttack2 runs.
    /// </summary>
    private void stopAttack()
    {
        l1a1.SetActive(false);
        l1a3.SetActive(false);
        l0a1.SetActive(false);
        l0a2.SetActive(false);
        if(bossData.lives ==1){
            chooseAttack1();
        }
        else{
            chooseAttack2();
        }
        
    }
    private void enableBonusUi()
    {
        bonusUi.SetActive(true);
        standardBonustxt.SetActive(true);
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
        GameManager.bhDamage = false;
        GameManager.bombUsed = false;
    }
    void Update()
    {
        // Example: timer expiry with lives 1 and health 60 sets health to 28 and the timer to 70,
        // so the next chooseAttack1 opens the spell card.
        if(bossData.timerValue == 0){
            if(bossData.lives==1 && bossData.health > 28){
                bossData.timerValue = 70;
                bossData.health = 28;
            }
            else if(bossData.lives==1 && bossData.health <= 28){
                bossData.timerValue = 70;
                bossData.health = 100;
                bossData.lives = 0;
            }
            else if(bossData.lives==0 && bossData.health > 33){
                bossData.timerValue = 50;
                bossData.health = 33;
            }
            else if(bossData.lives==0 && bossData.health <=38){
                bossData.timerValue = 99;
                bossData.health = 0;
            }
        }

        if(bossData.lives==0){
            molCard1.SetActive(false);
            // debounce1 limits the phase-change bonus, the 1000 points (plus 1500 without losses
            // or bombs) and the start of chooseAttack2 to once.
            if(debounce1 == false){
            enableBonusUi();
            scoreManage.UpdateScore(1000);
                 if(GameManager.lostLife==false && GameManager.bombUsed == false){
                    scoreManage.UpdateScore(1500);
                }
            background.SetActive(true);
            chooseAttack2();
            debounce1 = true;
            }
            

        }

        else if(bossData.lives<=-1){
            Instantiate(deathParticle, gameObject.transform.position,Quaternion.identity);
            gameObject.SetActive(false);
            molCard2.SetActive(false);
            triggerDialog();
            // debounce2 limits the death bonus, the score and the sound to once.
            if(debounce2 == false){
                debounce2 = true;
                enableBonusUi();
                scoreManage.UpdateScore(1000);
                if(GameManager.lostLife==false && GameManager.bombUsed == false){
                    scoreManage.UpdateScore(1500);
                }
                deathSound.Play();
            }
           
        }

         
    }
    public void triggerDialog(){
        triggerThing.StartDialogue();
        triggerThing.freezeScreen();
    }
}
