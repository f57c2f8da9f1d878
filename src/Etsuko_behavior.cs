using UnityEngine;

public class Etsuko_behavior : MonoBehaviour
{
    private DialogueTrigger triggerThing;
    private Animator eAnimator;
    public Animator backgroundAnimator;
    [SerializeField]private BossHealth bossData;
    [SerializeField] private GameObject spikes1;
    [SerializeField] private GameObject spikes2;
    [SerializeField] private GameObject wind;
    [SerializeField] private GameObject background;
    [SerializeField] private GameObject molCardFlash;

    [SerializeField] private GameObject standardAttack1l1;
    [SerializeField] private GameObject standardAttack2l1Hard;
    [SerializeField] private GameObject molCard1;
    [SerializeField] private GameObject molCard1Hard;
    [SerializeField] private GameObject standardAttack1l2;
    [SerializeField] private GameObject standardAttack2l2;
    [SerializeField] private GameObject standardAttack3l2;
    [SerializeField] private GameObject aimedProjectile1;
    [SerializeField] private GameObject aimedProjectile2;
    [SerializeField] private GameObject molCard3Hard;
    [SerializeField] private GameObject molCard3Normal;
    [SerializeField] private GameObject standardAttack1l3;
    [SerializeField] private GameObject molCard4;
    [SerializeField] private GameObject molCard4Addon;
    
    private bool debounce1;
    private bool debounce2;
    private bool debounce3;
    private bool debounce4;
    private bool debounce5;
    private bool finalDebounce;

    [SerializeField] private GameObject bonusUi;
    [SerializeField] private GameObject molCardBonustxt;
    [SerializeField] private GameObject standardBonustxt;
    [SerializeField] private GameObject molCardBonusScore;
    private ScoreManager scoreManage;
    [SerializeField] private GameObject deathParticle;
    [SerializeField] private AudioSource attackSummon;
    [SerializeField] private AudioSource windSound;
    [SerializeField] private AudioSource laserSound;
    [SerializeField] private AudioSource deathSound;
    [SerializeField] private GameObject molCardeffect1;
    [SerializeField] private GameObject molCardeffect1Hard;
    [SerializeField] private GameObject molCardeffect2;
    [SerializeField] private GameObject molCardeffect3;
    [SerializeField] private GameObject molCardeffect3Hard;
    [SerializeField] private GameObject molCardeffect4;

    private int rngRotationValue;

    // Start is called before the first frame update
    void Start()
    {
        triggerThing = GameObject.Find("EndDialog").GetComponent<DialogueTrigger>();
        Invoke("attack1", 1.2f);
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        eAnimator = GetComponent<Animator>();
    }
    void attack1(){
        {//summon Bullet Hell parent
            Instantiate(standardAttack1l1, this.transform.position, Quaternion.identity);
            attackSummon.Play();
        }
        if(GameManager.difficulty == 3){//normal version of bullet hell? There are enough differences to separate the two
            standardAttack2l1Hard.SetActive(true);
            foreach(Transform m_card1 in standardAttack2l1Hard.transform ){
                m_card1.GetComponent<BHspawner>().firingRate = 0.23f;
                m_card1.GetComponent<BHspawner>().speed = 10;
            }
            Invoke("stopAttack1", 1.5f);
        }else if(GameManager.difficulty == 4){//also hard version
            standardAttack2l1Hard.SetActive(true);
            foreach(Transform m_card1 in standardAttack2l1Hard.transform ){
                m_card1.GetComponent<BHspawner>().firingRate = 0.15f;
                m_card1.GetComponent<BHspawner>().speed = 11;
            }
            Invoke("stopAttack1", 1.54f);
        }else{
            print("no extra attack lol");
        }
        if(GameManager.difficulty == 3 && bossData.health > 40){
            Invoke("attack1", 2f);//invoke itself after x seconds for looping purposes
        }else if((GameManager.difficulty == 4) && bossData.health > 40){//faster
            Invoke("attack1", .8f);
        }else if((GameManager.difficulty <= 2) && bossData.health > 40){//Slower
            Invoke("attack1", 1f);
        }
        if(bossData.health <= 40){//Move to next phase
            if(GameManager.difficulty >= 3){//spawn phase move card
                MolCard1Hard();
                Instantiate(molCardFlash, new Vector3(0,0,0), Quaternion.identity);
                molCardeffect1Hard.SetActive(true);
                background.SetActive(false);
            }else{
                MolCard1Normal();
                molCardeffect1.SetActive(true);
                Instantiate(molCardFlash, new Vector3(0,0,0), Quaternion.identity);
                background.SetActive(false);
            }
        }
    }
    void stopAttack1(){
        standardAttack2l1Hard.SetActive(false);
    }
    void MolCard1Normal(){//spawn normal move card
        molCard1.SetActive(true);
        attackSummon.Play();
        if(GameManager.difficulty == 1){
            molCard1.transform.Find("pos").GetComponent<BHspawner>().firingRate = 0.2f;//change firing rate since easy
            molCard1.transform.Find("pos (1)").GetComponent<BHspawner>().firingRate = 0.2f;
        }
    }
    void MolCard1Hard(){//spawn hard move card
        attackSummon.Play();
        molCard1Hard.SetActive(true);
        Invoke("Molcard1HardRotation", .4f);//rng spread effect
    }
    void Molcard1HardRotation(){//will rotate the bullets that spawn in a random direction from 70 to 114
        rngRotationValue = Random.Range(70,114);
        foreach(Transform m_e1 in molCard1Hard.transform ){
            m_e1.GetComponent<BHspawner>().spawnedBullet.transform.Rotate(new Vector3(0,0,rngRotationValue));
        }
        Invoke("Molcard1HardRotation", .4f); //loop method. Randomise direction constantly
    }
    public void standardAttack1lives2(){//new bullet hell attack
        attackSummon.Play();
        standardAttack1l2.SetActive(true);
    }
    public void standardAttack2lives2(){
        attackSummon.Play();
        standardAttack1l2.SetActive(false);
        standardAttack2l2.SetActive(true);
    }
    public void standardAttack3lives2(){
        attackSummon.Play();
        standardAttack2l2.SetActive(false);
        Instantiate(standardAttack3l2, this.transform.position, Quaternion.identity);
    }
    public void aimedProjectile1Spawn(){//Spawn 8 way laser thingy
        attackSummon.Play();
        Instantiate(aimedProjectile1, this.transform.position, Quaternion.identity);
    }
    public void aimedProjectile2Spawn(){//Spawn Sniper laser (fast as hell)
        laserSound.Play();
        Instantiate(aimedProjectile2, this.transform.position, Quaternion.identity);
    }
    private void molCard3HardThing(){
        attackSummon.Play();
        molCard3Hard.SetActive(true);//start rng spray
        Invoke("imperfectFreezeFreeze", .5f);//calls function which will freeze the bullets on random 
    }
    private void imperfectFreezeFreeze(){//apparently the brackground is actually generating a lot of projectiles
        rngRotationValue = Random.Range(2, 50);//ok I need to stop correcting this now lol
        molCard3Hard.SetActive(false);
        foreach(GameObject player in GameObject.FindGameObjectsWithTag("bhTag")){
            player.transform.Rotate(new Vector3(0,0,player.transform.position.z + rngRotationValue));
            player.transform.position = new Vector2((1*player.transform.right.x) + this.transform.position.x,(1*player.transform.right.y) + this.transform.position.y);
        }
        Invoke("imperfectFreezeunfreeze", 1);
    }
    private void imperfectFreezeunfreeze(){//resume the chase lol
        foreach(GameObject player in GameObject.FindGameObjectsWithTag("bhTag")){
            player.transform.Rotate(new Vector3(0,0,rngRotationValue));
            player.GetComponent<BHBullet>().speed = 2;
        }
        Invoke("molCard3HardThing", 1); //I only repeat 4 lines, i think its fine to not make a function for this... this code is bad anyways
    }
    private void shrinkBackground(){
        backgroundAnimator.SetBool("shrink", true);
        Invoke("molCard4func", 1);
    }
    private void enableBonusUi(){
        bonusUi.SetActive(true);
        standardBonustxt.SetActive(true);
        if(!GameManager.lostLife && !GameManager.bombUsed){
            molCardBonustxt.SetActive(true);
            molCardBonusScore.SetActive(true);
        }
        Invoke("disableBonusUi", 1);
    }
    private void disableBonusUi(){
        bonusUi.SetActive(false);
        molCardBonustxt.SetActive(false);
        molCardBonusScore.SetActive(false);
        GameManager.bhDamage = false;
        GameManager.bombUsed = false;
    }
    // Update is called once per frame
    void Update()
    {
        if(bossData.timerValue == 0){
            if(bossData.lives == 3 && bossData.health > 40){
                bossData.timerValue = 40;
                bossData.health = 40;
            }else if(bossData.lives == 3 && bossData.health <= 40){
                bossData.timerValue = 55;
                bossData.health = 130;
                bossData.lives = 2;
            }else if(bossData.lives == 2 && bossData.health > 29){
                bossData.timerValue = 30;
                bossData.health = 29;
            }else if(bossData.lives == 2 && bossData.health <= 29){
                bossData.timerValue = 70;
                bossData.health = 100;
                bossData.lives = 1;
            }else if(bossData.lives == 1 && bossData.health > 30){
                bossData.timerValue = 70;
                bossData.health = 30;
            }else if(bossData.lives == 1 && bossData.health <= 30){
                bossData.timerValue = 50;
                bossData.health = 100;
                bossData.lives = 0;
            }else if(bossData.lives == 0 && bossData.health <= 130){
                bossData.timerValue = 99;
                bossData.health = 0;
            }
        }
                if(bossData.lives == 2){//there will be less comments from here... I will comment the rest to show what is happening but doing waaaay too much is lame
            molCard1Hard.SetActive(false);//disable previously active move attack
            molCard1.SetActive(false);
           if(!debounce1){//debounce makes sure it only happens once
                enableBonusUi();
                scoreManage.UpdateScore(1000);
                if(!GameManager.lostLife && !GameManager.bombUsed){
                    scoreManage.UpdateScore(1500);
                }
               background.SetActive(true);
               eAnimator.SetBool("move1", true);//play animation
               bossData.health = 130;//reset timer
               debounce1 = true;
            }
        }
        if(bossData.lives == 2 && bossData.health <= 29){//phase 2
            standardAttack1l2.SetActive(false);//disable previously active move attack
            standardAttack2l2.SetActive(false);
            if(!debounce2){
                windSound.Play();
                wind.SetActive(true);
                spikes1.SetActive(true);//enable spikes
                background.SetActive(false);
                molCardeffect2.SetActive(true);
                Instantiate(molCardFlash, new Vector3(0,0,0), Quaternion.identity);
                eAnimator.SetBool("move1", false);
                eAnimator.SetBool("molcard2", true);

                debounce2 = true;
            }
        }
        if(bossData.lives == 1){//phase 3 start
            standardAttack1l2.SetActive(false);
            standardAttack2l2.SetActive(false);
        if(!debounce3){
                enableBonusUi();
            scoreManage.UpdateScore(1000);
            if(!GameManager.lostLife && !GameManager.bombUsed){
                scoreManage.UpdateScore(1500);
            }
            spikes2.SetActive(true);
            spikes1.SetActive(true);
            wind.SetActive(false);
            standardAttack1l3.SetActive(true);
                background.SetActive(true);
                eAnimator.SetBool("molcard2", false);
                eAnimator.SetBool("move2", true);
                debounce3 = true;
            }
        }
        if(bossData.lives == 1 && bossData.health <= 30){//phase 3 props
            standardAttack1l2.SetActive(false);
            standardAttack2l2.SetActive(false);
            standardAttack3l2.SetActive(false);
            standardAttack1l3.SetActive(false);
            

            eAnimator.SetBool("move3", true);//play animation
            if(!debounce5){
                background.SetActive(false);
                Instantiate(molCardFlash, new Vector3(0,0,0), Quaternion.identity);
                eAnimator.SetBool("move2", false);
                eAnimator.SetBool("move3", true);

                if(GameManager.difficulty == 1 || GameManager.difficulty == 2){ //easy and normal same bullet patterns
                    molCard3Normal.SetActive(true);
                    attackSummon.Play();
                    molCardeffect3.SetActive(true);
                    }else{//spawn hard move card
                        molCard3HardThing();
                        molCardeffect3Hard.SetActive(true); //i made mistakes when writing this code and cant be bothered to correct it
                }//move cards are different for every difficulty except easy and normal
                
                debounce5 = true;
            }
        }
        if(bossData.lives == 0){
            molCard3Normal.SetActive(false);
            molCard3Hard.SetActive(false);
            standardAttack1l3.SetActive(false);
           
            if(!debounce4){
                enableBonusUi();
                scoreManage.UpdateScore(1000);
                if(!GameManager.lostLife && !GameManager.bombUsed){
                    scoreManage.UpdateScore(1500);
                }
                bossData.health = 130;//Set timer value for boss
                bossData.timerValue = 99;
                Instantiate(molCardFlash, new Vector3(0,0,0), Quaternion.identity);
                molCardeffect4.SetActive(true);
                background.SetActive(true);
                spikes1.SetActive(false);
                spikes2.SetActive(false);
                eAnimator.SetBool("move3", true);//play animation
                Invoke("shrinkBackground", 1.2f);//shrink background to a circular thing. its weird but i like it - For dramatic effect
                debounce4 = true;
            }
        }else if (bossData.lives <= -1){//dead
            Instantiate(deathParticle, this.transform.position, Quaternion.identity);
            this.gameObject.SetActive(false);
            triggerDialog();
            if(!finalDebounce){
                enableBonusUi();
                scoreManage.UpdateScore(1000);
                if(!GameManager.lostLife && !GameManager.bombUsed){
                    scoreManage.UpdateScore(1500);
                }
                deathSound.Play();
                finalDebounce = true;
            }
        }

    }
    private void molCard4func(){ //this is the final move card that shows up when shrink animation is playing
        attackSummon.Play();
        wind.SetActive(false);//disable previosuly active attack
        molCard4.SetActive(true);
        if(GameManager.difficulty == 4){//more bullets on hard and beserk
            molCard4Addon.SetActive(true);
        }
        Invoke("stopWind", 1.5f);
    }
    private void stopWind(){//make wind look like its starting again. weird hack (damn is this thing bad at coding)
        windSound.Play();
        wind.SetActive(true);
        Invoke("molCard4func", 1);
    }
    public void triggerDialog(){
        triggerThing.StartDialogue();
        triggerThing.freezeScreen();
    }
}
