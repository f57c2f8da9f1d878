/*
 * Enemy grunt that stands still until the player comes within distanceRenderer, then chases it,
 * facing it by the sign of localScale.x and firing the weapon chosen by gunMode on a shared timer.
 * Touching the player sets attack, which zeroes speed and plays a punch until walkAnim, invoked
 * one second later, restores the difficulty speed. On hard (3) and berzerk (4) difficulty,
 * hardGunID and BerzerkGunID enable a weapon in Awake and then force gunMode each frame, so one
 * prefab arms itself only on those levels.
 */
using UnityEngine;

public class GruntBehavior : MonoBehaviour
{  
    //
    //This script controls the movement of the grunts
    //
    public GameObject player;

    //distance from player
    public float speed;
    /// <summary>
    /// Recomputed every frame. follow is only cleared during a punch and is set again whenever the
    /// player is in range.
    /// </summary>
    private float distance;
    private bool follow;
    private bool attack;

    //destroy distance
    [SerializeField] private int distanceRenderer = 9;
    private bool destroyIdle;

    //References
    private Animator gruntAnimator;
    private Rigidbody2D gruntRigidBody;
    private SpriteRenderer spriteRenderer;
    [SerializeField] private Transform gunPoint;
    [SerializeField] private Transform shotgunPoin1;
    [SerializeField] private Transform shotgunPoin2;
    //gun prefabs
    [SerializeField] private GameObject gun;
    [SerializeField] private GameObject shotgun;
    [SerializeField] private GameObject uzi;
    [SerializeField] private GameObject uziBullet;
    [SerializeField] private GameObject shotgunBullet1;
    [SerializeField] private GameObject shotgunBullet2;
    [SerializeField] private GameObject shotgunBullet3;
    [SerializeField] private GameObject muzzleFlash;

    //Prefabs
    [SerializeField] private GameObject bullet;
    //the bullet that will be shot
    
    public int gunMode;
    //Timer
    private float timer;

    /// <summary>
    /// Seconds between uzi shots; uziReload counts the shots in the current burst.
    /// </summary>
    private float fireRateUzi = 0.2f;
    private int uziReload;
    private bool facingRight = true;
    
    //sounds
    [SerializeField] private AudioSource punchSound;
    [SerializeField] private AudioSource deShoot;
    [SerializeField] private AudioSource shotgunShoot;
    [SerializeField] private AudioSource uziShoot;

    //hard mode variables
    [SerializeField] private int hardGunID;
    [SerializeField] private int BerzerkGunID;
    /// <summary>
    /// Awake reads the serialized gunMode and IDs before any Start runs. Activations add up, so a
    /// grunt with gunMode 1 and hardGunID 2 shows both the pistol and the shotgun on hard.
    /// </summary>
    void Awake()
    {
        gruntRigidBody = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        gruntAnimator = GetComponent<Animator>();

        //interacts with GunPickUp Script, allows the enemy to gain the firepower of the gun that the player dropped
        if (gunMode == 1)
        {
            gun.SetActive(true);
        }
        else if(gunMode == 2)
        {
            shotgun.SetActive(true);
        }
        else if (gunMode == 3)
        {
            uzi.SetActive(true);
        }

        //Blood Berzerk difficulty guns
        switch (BerzerkGunID)
        {
            // The berzerk weapon appears only when difficulty is 4; IDs outside 1–3 match no case
            // and change nothing.
            case 1:
                if(GameManager.difficulty == 4)
                {
                    gun.SetActive(true);
                }
                break;
            case 2:
                if(GameManager.difficulty == 4)
                {
                    shotgun.SetActive(true);
                }
                break;
            case 3:
                if (GameManager.difficulty == 4)
                {
                    uzi.SetActive(true);
                }
                break;
        }
        //Hard mote
        switch (hardGunID)
        {
            // Same pattern for hard difficulty, value 3.
            case 1:
                if(GameManager.difficulty == 3)
                {
                    gun.SetActive(true);
                }
                break;
            case 2:
                if(GameManager.difficulty == 3)
                {
                    shotgun.SetActive(true);
                }
                break;
            case 3:
                if(GameManager.difficulty == 3)
                {
                    uzi.SetActive(true);
                }
                break;
        }
    }

    //plays first attack animation
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // Only sets the flag; the punch itself runs on the next Update.
            attack = true;
            punchSound.Play();
        }
    }

    //resets the attack when the player leaves
    private void OnTriggerExit2D(Collider2D other)
    {
        // Clearing attack early does not undo the zero speed already set; only walkAnim restores
        // it.
        if (other.CompareTag("Player"))
            attack = false;
    }

    //finds speed based off difficulty level
    void Start()
    {
        // Base chase speed per difficulty; other values keep the Inspector speed. walkAnim repeats
        // this table to restore speed after a punch.
        if (GameManager.difficulty == 1)
        {
            speed = 2;
        }
        else if (GameManager.difficulty == 2)
        {
            speed = 3;
        }
        else if (GameManager.difficulty == 3)
        {
            speed = 4;
        }
        else if (GameManager.difficulty == 4)
        {
            speed = 5;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //find distance to player
        distance = Vector2.Distance(transform.position, player.transform.position);
        Vector2 direction = player.transform.position - transform.position;
        direction.Normalize();
        //Finds current scale
        Vector3 tempScale = transform.localScale;

        //if the enemies are close enough - start following the player.
        if (distance < distanceRenderer)
        {
            destroyIdle = true;
            // Distance never clears follow, so leaving the range does not stop the chase.
            follow = true;
        }

        //The enemies move towards the player chasing it, much like a dog on a leash
        if (follow == true)
        {
            gruntAnimator.SetBool("walking", true);
            // Moves at most speed × frame time toward the player, e.g. 4 × 0.016 ≈ 0.064 units on
            // hard at 60 fps.
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);

            //aim and face the transform

            //spins the transform and changes the facing direction
            if (player.transform.position.x < transform.position.x)
            {
                // Abs keeps the magnitude, so the sprite mirrors without resizing; negative x
                // faces left.
                tempScale.x = Mathf.Abs(tempScale.x) * -1;
            }
            else
            {
                tempScale.x = Mathf.Abs(tempScale.x);
            }
            
            transform.localScale = tempScale;


            //Hard difficulty gun
            hardGunCheck();
            //berzerk difficulty guns
            berzerkGunCheck();

        }
        //If attack is true play again
        if (attack == true)
        {
            follow = false;
            // The range check has already set follow again this frame, so the chase step above
            // still ran. Zero speed is what holds the grunt still, and follow false skips the
            // shooting branches below.
            speed = 0;
            punchAnim();
        }

        // Each gun branch advances the shared timer only while following. The difficulty checks
        // above read the timer before this increment.
        if (gunMode == 1 && follow == true)
        {
            timer += Time.deltaTime;
            // Pistol fires once each time the timer passes 2 seconds.
            if (timer > 2)
            {
                timer = 0;
                shoot();
            }
        }
        else if(gunMode == 3 && follow == true)
        {
            timer += Time.deltaTime;
            // Uzi trace: shots come 0.2 s apart while uziReload is 0–6. On the frame after the
            // sixth shot, uziReload is 6 and the timer is low, so uziReloading is scheduled 2 s
            // ahead. The seventh shot then sets uziReload to 7, and IsInvoking prevents a second
            // schedule, so each burst is 7 shots.
            if (timer > fireRateUzi && uziReload <= 6)
            {
                timer = 0;
                shoot();
                uziReload++;
            }
            else if (uziReload >= 6 && !IsInvoking("uziReloading"))
            {
                Invoke("uziReloading", 2);
            }
                
        }
        else if(gunMode == 2 && follow == true)
        {
            timer += Time.deltaTime;
            // Shotgun uses the same 2-second spacing as the pistol, but shoot spawns three
            // bullets.
            if (timer > 2)
            {
                timer = 0;
                shoot();
            }
        }
    }

    //reloads uzi
    private void uziReloading()
    {
        // Reached only through Invoke by name, so renaming it means changing the strings too.
        uziReload = 0;
    }

    //checks the difficulty level hard, finds the gunID adds a delay
    private void hardGunCheck()
    {
        // Runs each frame while following. On difficulty 3 it sets gunMode to hardGunID,
        // overriding the serialized mode, and fires if the timer is already past the limit. It
        // never advances the timer itself.
        switch (hardGunID)
        {
            case 1:
                if (GameManager.difficulty == 3)
                {
                    gunMode = 1;
                    if (timer > 2)
                    {
                        timer = 0f;
                        shoot();
                    }
                }
                break;
            case 2:
                if (GameManager.difficulty == 3)
                {
                    gunMode = 2;
                    if (timer > 2)
                    {
                        timer = 0f;
                        shoot();
                    }
                }
                break;
            case 3:
                if (GameManager.difficulty == 3)
                {
                    gunMode = 3;
                    if (timer > fireRateUzi && uziReload <= 6)
                    {
                        timer = 0;
                        shoot();
                        uziReload++;
                    }
                    else if (uziReload >= 6 && !IsInvoking("uziReloading"))
                    {
                        Invoke("uziReloading", 2);
                    }
                }
                break;
        }
    }

    //checks the difficulty level berzerk, finds the gunID adds a delay
    private void berzerkGunCheck()
    {
        // Berzerk counterpart, applied only on difficulty 4; its uzi case shares uziReload and the
        // same Invoke guard.
        switch (BerzerkGunID)
        {
            case 1:
                if(GameManager.difficulty == 4)
                {
                    gunMode = 1;
                    if (timer > 2)
                    {
                        timer = 0f;
                        shoot();
                    }
                }
                break;
            case 2:
                if (GameManager.difficulty == 4)
                {
                    gunMode = 2;
                    if (timer > 2)
                    {
                        timer = 0f;
                        shoot();
                    }
                }
                break;
            case 3:
                if (GameManager.difficulty == 4)
                {
                    gunMode = 3;
                    if (timer > fireRateUzi && uziReload <= 6)
                    {
                        timer = 0;
                        shoot();
                        uziReload++;
                    }
                    else if (uziReload >= 6 && !IsInvoking("uziReloading"))
                    {
                        Invoke("uziReloading", 2);
                    }
                }
                break;
        }
    }

    //method that flips enemy
    private void Flip()
    {
        // Mirrors by a 180° turn about Y and tracks the side in facingRight, separate from the
        // localScale flip that Update uses.
        transform.Rotate(0f, 180f, 0f);

        facingRight = !facingRight;
    }

    //shows the enemy walking animation
    private void walkAnim()
    {

        gruntAnimator.SetBool("walking", true);
        
        // Same speed table as Start, undoing the zero set during the punch.
        if (GameManager.difficulty == 1)
        {
            speed = 2;
        }
        else if (GameManager.difficulty == 2)
        {
            speed = 3;
        }
        else if (GameManager.difficulty == 3)
        {
            speed = 4;
        }
        else if (GameManager.difficulty == 4)
        {
            speed = 5;
        }

        //changes the transform back to walking after a delay
        follow = true;
        // Clearing attack lets the next Update chase and shoot again. OnTriggerEnter2D fires only
        // on a new entry, so staying in contact does not start another punch.
        attack = false;
        gruntAnimator.SetBool("punching", false);
    }
    //shows the animation of the enemy punching
    private void punchAnim()
    {
       //triggers the punching and disables the walking animation
       gruntAnimator.SetBool("punching", true);
       gruntAnimator.SetBool("walking", false);
       // Called by method name; walkAnim ends the punch one second later.
       Invoke("walkAnim", 1);
    }

    //instantiates the bullet in it's direction, which is sent from EnemyLaser.cs
    void shoot()
    {
        if (gunMode == 1)
        {
            // Bullets spawn with identity rotation, so their direction must come from the bullet's
            // own components.
            Instantiate(bullet, gunPoint.position, Quaternion.identity);
            deShoot.Play();
        }

        if (gunMode == 3)
        {
            Instantiate(uziBullet, gunPoint.position, Quaternion.identity);
            uziShoot.Play();
        }
        if(gunMode == 2)
        {
            // Middle bullet from gunPoint, side bullets from the two extra points.
            Instantiate(shotgunBullet2, gunPoint.position, Quaternion.identity);
            Instantiate(shotgunBullet1, shotgunPoin1.position, Quaternion.identity);
            Instantiate(shotgunBullet3, shotgunPoin2.position, Quaternion.identity);
            shotgunShoot.Play();
        }
        // The muzzle flash is spawned on every call and, unlike the bullets, takes gunPoint's
        // rotation.
        Instantiate(muzzleFlash, gunPoint.position, gunPoint.rotation);
    }
}
