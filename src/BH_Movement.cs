/*
 * Drives the player ship in the bullet-hell stage and keeps its combat state in the static
 * GameManager fields. Each frame Update reads the PlayerControls actions plus the arrow keys,
 * moves the transform directly, fires through two timers and starts bombs. OnTriggerEnter2D turns
 * HazardManager contacts into Health loss scaled by hazard type and difficulty, then checks for
 * death. Short invincibility windows are opened by iFrames or deathIframe and closed later through
 * Invoke("removeInvince"). Awake must build the controls and find the camera shake before OnEnable
 * and Update use them.
 */
using UnityEngine;
using UnityEngine.UI;

public class BH_Movement : MonoBehaviour
{
    public Transform bulletSpawnPoint;
    public GameObject bulletprefab;

    [SerializeField] private GameObject laser1Prefab;
    public float bulletspeed = 10f;
    public float moveSpeed = 5f;
    /// <summary>
    /// fireratee is the gap Update adds to canfire after each shot, while firerate is the separate
    /// gap Shoot adds to nextfire, so a bullet spawns only once both gaps have passed.
    /// </summary>
    public float fireratee = 1f;
    public float firerate;
    /// <summary>
    /// The Time.time after which Update may call Shoot; starting at 1 means no shot before the
    /// first second of play.
    /// </summary>
    public float canfire = 1f;
    private float nextfire;
    public GameObject deathEffect;
    bool deathCheck;
    Vector3 moveDirection;
    /// <summary>
    /// Chooses the bomb branch in Update: 1 and 2 each have their own bomb, and any other value
    /// only prints.
    /// </summary>
    public int playerCheck = 1;
     public ContinueBH continueShow;

     [SerializeField] AudioSource grazeSound;
     [SerializeField] AudioSource hitSound;
    [SerializeField] AudioSource deathSound;
     [SerializeField] AudioSource bombSound;
     [SerializeField] SpriteRenderer sprite;
    /// <summary>
    /// Set once by dead() and cleared by revive(); while true, Update neither shoots nor bombs.
    /// </summary>
    bool isDead = false;
    /// <summary>
    /// While true, every damage branch in OnTriggerEnter2D is skipped, though bhDamage is still
    /// set.
    /// </summary>
    bool isInvincible = false;
    public GameObject bombHitbox;
    public GameObject bomb2Hitbox;
    public GameObject bombUi;
    public GameObject bombUi2;
    [SerializeField] private GameObject aceBurst;
    private PlayerControls controls;
    private cameraShake shake;
    /// <summary>
    /// Unity runs Awake before the first OnEnable, so controls already exists here.
    /// </summary>
    private void OnEnable(){
        controls.Enable();
    }
    private void OnDisable(){
        controls.Disable();
    }
    private void Awake(){
        // Replaces any serialized sprite with the first SpriteRenderer found on this object or its
        // children.
        sprite = GetComponentInChildren<SpriteRenderer>();
        controls = new PlayerControls();
        // Awake throws if no object tagged ScreenShake carrying a cameraShake is present.
        shake =GameObject.FindGameObjectWithTag("ScreenShake").GetComponent<cameraShake>();
    }
    // Start is called before the first frame update
    void Start()
    {
        deathCheck = false;
        // Shoot reads bulletprefab, so this swap makes it spawn laser1Prefab.
        if(GameManager.upgrade == 1 && GameManager.playerId == 1){
            bulletprefab = laser1Prefab;
        }
    }
    /// <summary>
    /// Runs on every physics step of an overlap, so one graze zone can add to Graze and replay the
    /// sound many times. A treadmill pushes left at the current moveSpeed, which cancels out
    /// holding right.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        
        if (collision.CompareTag("GrazeHit"))
        {
            GameManager.Graze +=1;
            grazeSound.Play();
        }
        if (collision.tag == "treadmill")
        {
            transform.position += Vector3.left *moveSpeed*Time.deltaTime;
        }
    }
    
    /// <summary>
    /// Invoked 1.9 s after a bomb and turns off both hitboxes, whichever one was enabled.
    /// </summary>
    void removeBomb(){
        bomb2Hitbox.SetActive(false);
            bombHitbox.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (controls.Gameplay.Attack.IsPressed() && Time.time > canfire)
        {
            if (isDead){
                print("dead");
            }
            else{
                Shoot();
                // Example: with fireratee 1 and Attack held at Time.time 3.2, the next shot from
                // Update can come only after 4.2.
                canfire = Time.time + fireratee;
            }
            
            
        }
        
        // Keyboard and input actions are combined, opposite directions cancel, and each axis adds
        // moveSpeed on its own, so a diagonal covers about 1.41 times the distance.
        if (Input.GetKey(KeyCode.RightArrow) || controls.Moving.Right.IsPressed()){
           transform.position += Vector3.right * moveSpeed * Time.deltaTime;
       } 
       if (Input.GetKey(KeyCode.LeftArrow) || controls.Moving.Left.IsPressed()){
           transform.position += Vector3.right * -moveSpeed * Time.deltaTime;
       } 
        if (Input.GetKey(KeyCode.UpArrow) || controls.Moving.Up.IsPressed()){
           transform.position += Vector3.up * moveSpeed * Time.deltaTime;
       } 
       if (Input.GetKey(KeyCode.DownArrow) || controls.Moving.Down.IsPressed()){
           transform.position += Vector3.up * -moveSpeed * Time.deltaTime;
       } 
       
       // Set after the moves above, so a change of focus takes effect on the next frame. It also
       // overwrites any inspector value and changes the treadmill push.
       if(controls.Gameplay.Focus.IsPressed()){
            moveSpeed = 3f;
        }
        else{
            moveSpeed = 5f;
        }

        // WasPerformedThisFrame limits each press to one bomb, and each bomb costs one from
        // GameManager.Bombs.
        if(controls.Gameplay.Bomb.WasPerformedThisFrame() && GameManager.Bombs >=1 && !isDead){
            // Gives 1 s of invincibility and plays the hit sound along with the bomb.
            iFrames();
            Invoke("removeBomb",1.9f);
             bombSound.Play();
             GameManager.Bombs -=1;
             GameManager.bombsNum++;
             GameManager.bombUsed = true;
             shake.CamShake();
            switch(playerCheck){
                
            case 1:
            if (GameManager.bombType == 1){
                Instantiate(bombUi, transform.position, Quaternion.identity);
             bombHitbox.SetActive(true);
            }
            else{
                Instantiate(bombUi2, transform.position, Quaternion.identity);
                // For player 1 the second bomb type spawns six aceBurst objects at the muzzle and
                // enables no hitbox.
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
            }
             break;
            case 2:
             if (GameManager.bombType == 1){
                Instantiate(bombUi, transform.position, Quaternion.identity);
             bombHitbox.SetActive(true);
            }
            else{
                Instantiate(bombUi2, transform.position, Quaternion.identity);
                Instantiate(aceBurst,bulletSpawnPoint.position, bulletSpawnPoint.rotation);
                // For player 2 the second bomb type uses one burst plus bomb2Hitbox, which
                // removeBomb clears later.
                bomb2Hitbox.SetActive(true);
            }
             break;
            default:
            print("nuhuh");
            break;

           } 
            
        }
       

           
    }
   /// <summary>
   /// When firerate is 0, only the canfire gate in Update limits the rate of fire.
   /// </summary>
   void Shoot()
    {
        if (Time.time > nextfire)
        {
            nextfire = Time.time + firerate;
            GameObject bullet = Instantiate(bulletprefab, bulletSpawnPoint.position, bulletSpawnPoint.rotation);
            // Bullets move along the spawn point's local up axis.
            bullet.GetComponent<Rigidbody2D>().velocity = bulletSpawnPoint.up * bulletspeed;
        }
    }

    void gameOver()
    {
        // Alpha 0 hides the ship without deactivating the object.
        sprite.color =new Color32(0, 0, 0, 0);
        deathSound.Play();
        Instantiate(deathEffect, transform.position,Quaternion.identity);
    }

    void dead()
    {
        // Reads Lives, not Health, and isDead makes the sequence run only once.
        if (GameManager.Lives <=-1 && !isDead )
        {   isDead = true;
            gameOver();
            showContinueUi();
             GetComponent<BoxCollider2D>().isTrigger = false;
        }

    }

    /// <summary>
    /// Only clears isDead and restores the colour; Lives and the collider's trigger setting are
    /// left as they are.
    /// </summary>
    public void revive()
    {
        isDead = false;
        sprite.color =new Color(255f, 255f, 255f, 255f);
    }
     private void OnTriggerEnter2D(Collider2D collision)
    {
        // Colliders without a HazardManager are ignored entirely.
        HazardManager hazard = collision.GetComponent<HazardManager>();
        
        if (hazard != null)
        {
            GameManager.bhDamage = true;
            // Each damaging branch also calls iFrames, so the next contact within 1 s does no
            // damage.
            if(hazard.hazType == 1 && isInvincible == false){
            GameManager.Health -= 10; 
            iFrames();
            }
            if(hazard.hazType == 2 && isInvincible == false){
              GameManager.Health -= 100;
                iFrames();  
            }
             // Type 3 takes 35, 50, 100 and 100 for difficulties 1 to 4; any other difficulty
             // takes nothing but still grants invincibility.
             if(hazard.hazType == 3 && isInvincible == false ){
                if(GameManager.difficulty == 1){
                 GameManager.Health -= 35; 
                }
                else if(GameManager.difficulty == 2){
                 GameManager.Health -= 50;   
                }
                else if(GameManager.difficulty == 3){
                 GameManager.Health -= 100;
                }
                else if(GameManager.difficulty == 4){
                 GameManager.Health -=100;
                }
             iFrames();
             
            }
            if(hazard.hazType == 4 && isInvincible == false ){
                if(GameManager.difficulty == 1){
                 GameManager.Health -= 20; 
                }
                else if(GameManager.difficulty == 2){
                 GameManager.Health -= 24;   
                }
                else if(GameManager.difficulty == 3){
                 GameManager.Health -= 60;
                }
                else if(GameManager.difficulty == 4){
                 GameManager.Health -= 100;
                }
             iFrames();
             
            }
            if(hazard.hazType == 5 && isInvincible == false ){
                 if(GameManager.difficulty == 1){
                     GameManager.Health -= 10;
                }
                if(GameManager.difficulty == 2){
                     GameManager.Health -= 13;
                }
                if(GameManager.difficulty == 3){
                 GameManager.Health -= 30;
                }
                if(GameManager.difficulty == 4){
                 GameManager.Health -= 100;
                }
             
             iFrames();
             
            }
            // Difficulty 1 takes 15, 2 or 3 takes 65, and every other difficulty value takes 100.
            if (hazard.hazType == 13 && isInvincible == false ){
                if(GameManager.difficulty == 1){
                    GameManager.Health -=15;
                }
                else if(GameManager.difficulty == 2 |GameManager.difficulty == 3){
                    GameManager.Health -=65;
                }
                else {
                    GameManager.Health -=100;
                }
             iFrames();  
            }
            if (hazard.hazType == 17 && isInvincible == false ){
                if(GameManager.difficulty == 1){
                    GameManager.Health -=23;
                }
                else if(GameManager.difficulty == 2 |GameManager.difficulty == 3){
                    GameManager.Health -=37;
                }
                else {
                    GameManager.Health -=100;
                }
             iFrames(); 
            }
            // Runs after every hazard contact, even when no damage was taken.
            dead();
            // Health is not reset here. Example: on difficulty 2, a type 4 hit at Health 20 leaves
            // -4, which plays the death effect and moves the ship to the fixed respawn point.
            if(GameManager.Health <=0){
                iFrames();
            sprite.color =new Color32(0, 0, 0, 0);
            deathSound.Play();
            deathIframe();
            Instantiate(deathEffect, transform.position,Quaternion.identity);
            }
            
        }

    }
    private void deathIframe(){
        // Fixed respawn position used after Health reaches zero.
        transform.position = new Vector3(0.17f,-2.17f,0);
        sprite.color =new Color(255f, 255f, 255f, 255f);
        isInvincible = true;
        // Opens a 1.8 s invincibility window after a respawn.
        Invoke("removeInvince",1.8f);
    }
    /// <summary>
    /// Plays the hit sound and opens a 1 s invincibility window.
    /// </summary>
    private void iFrames(){
        hitSound.Play();
        isInvincible = true;
        Invoke("removeInvince",1f);
    }
    private void removeInvince(){
        isInvincible = false;
    }
    private void showContinueUi(){
        // Called only from dead(), so continueShow must be assigned before Lives can reach -1.
        continueShow.showScreen();
    }
}
