/*
 * Player weapon controller that turns the Attack and Bomb actions of PlayerControls into a melee
 * swing, an electric shot or a bomb. A swing enables the first child's AttackArea hitbox for 0.25
 * seconds. Pressing Attack while an arrow key is held also spends one of five piercer charges,
 * which come back one per 5 seconds. Bombs spend GameManager.Bombs and spawn one of two effect
 * sets chosen by GameManager.bombType. Pause, dialogue freeze and Lives below 0 block attacks and
 * bombs.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RemedSword : MonoBehaviour
{
    /// <summary>
    /// Weapon mode; AttackArea reads it every frame to set swordType and damage.
    /// </summary>
    public int transferNum = 1;
    private GameObject attackArea;
    public bool attacking;
    private float timer;
    /// <summary>
    /// Seconds the hitbox stays active after a swing.
    /// </summary>
    private float timeToAttack = 0.25f;
    [SerializeField] private GameObject electricPiercer;
    [SerializeField] private GameObject heatedCoal;
    [SerializeField] private GameObject coal1;
    [SerializeField] private GameObject coal2;
    [SerializeField] private GameObject coal3;
    [SerializeField] private GameObject coal4;
    [SerializeField] private GameObject coalImpalement;
    [SerializeField] private GameObject bombEffect;
    [SerializeField] private GameObject molCardui1;
    [SerializeField] private GameObject molCardui2;

    [SerializeField] private AudioSource swordSwing;
    [SerializeField] private AudioSource electricSound;
    [SerializeField] private AudioSource bombSound;

    private Animator playerAnimator;
    private AttackArea attackHitbox;

    private PlayerControls controls;

    /// <summary>
    /// Current piercer charges. Firing needs at least one, and Update refills them toward 5.
    /// </summary>
    [SerializeField] private int pierceCharge = 5;

    private cameraShake shake;

    private float Piercercooldown;
    private void OnEnable()
    {
        // controls is created in Awake, which Unity runs before OnEnable, so it already exists
        // here.
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    private void Awake()
    {
        playerAnimator = gameObject.GetComponent<Animator>();
        controls = new PlayerControls();
        shake = GameObject.FindGameObjectWithTag("ScreenShake").GetComponent<cameraShake>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // The first child must carry an AttackArea; Update writes its swordType.
        attackArea = this.transform.GetChild(0).gameObject;
        attackHitbox = attackArea.GetComponent<AttackArea>();
    }

    // Update is called once per frame
    void Update()
    {
        // The shot needs an arrow key held on the same frame Attack is pressed. That press also
        // reaches the melee check below, so each shot comes with a swing.
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
        {
            if (controls.Gameplay.Attack.WasPressedThisFrame() && pierceCharge > 0 && !PauseUi.gameIsPaused && !DialogueTrigger.gameIsFrozen)
            {
                if (pierceCharge > 0)
                {
                    electricSound.Play();
                    pierceCharge--;
                    Instantiate(electricPiercer, transform.position, transform.rotation);
                }
            }
        }

        // Example: firing twice from 5 leaves 3 charges, which refill to 5 after about 10 seconds,
        // one for every 5 seconds of accumulated frame time.
        if(pierceCharge != 5)
        {
            Piercercooldown += Time.deltaTime;
            if(Piercercooldown > 5)
            {
                pierceCharge++;
                Piercercooldown = 0;
            }
        }
        
        if (controls.Gameplay.Attack.WasPressedThisFrame())
        {
            // Each blocking case only prints; the swing happens only when the game is not paused,
            // not frozen and Lives is 0 or more.
            if(PauseUi.gameIsPaused == true)
            {
                print("nothing");
            }
            else if (GameManager.Lives <= -1)
            {
                print("nothing");
            }
            else if (DialogueTrigger.gameIsFrozen)
            {
                print("nothing");
            }
            else { Attack(); }
        }

        if (controls.Gameplay.Bomb.WasPressedThisFrame() && GameManager.Bombs >= 1)
        {
            if (PauseUi.gameIsPaused == true || DialogueTrigger.gameIsFrozen || GameManager.Lives <= -1)
            {
                // Returning here also skips the swing timer and the swordType sync below for this
                // frame.
                return;
            }
            bomb();
        }

        if (attacking)
        {
            timer += Time.deltaTime;

            // timer runs only while attacking and is reset to 0, so the next swing gets the full
            // 0.25 seconds.
            if (timer >= timeToAttack)
            {
                timer = 0;
                attacking = false;
                attackArea.SetActive(attacking);
            }
        }

        // Only modes 1 and 2 are pushed here; for mode 3, AttackArea's own Update sets swordType
        // from transferNum.
        if(transferNum == 1)
        {
           attackHitbox.swordType =1;
        }
        else if(transferNum == 2)
        {
            attackHitbox.swordType = 2;
        }
    }
    private void bomb()
    {
        // bombType 1 spawns the first card and one coalImpalement. Any other value spawns the
        // second card, enables heatedCoal and spawns four coal objects.
        if (GameManager.bombType == 1)
        {
            Instantiate(molCardui1, transform.position, Quaternion.identity);
            Instantiate(coalImpalement, transform.position, transform.rotation);
        }
        else
        {
            Instantiate(molCardui2, transform.position, Quaternion.identity);
            heatedCoal.SetActive(true);
            Instantiate(coal1, transform.position, transform.rotation);
            Instantiate(coal2, transform.position, transform.rotation);
            Instantiate(coal3, transform.position, transform.rotation);
            Instantiate(coal4, transform.position, transform.rotation);
        }
        // disableBomb runs 1 second later and switches heatedCoal and bombEffect back off.
        Invoke("disableBomb", 1);
        bombSound.Play();
        shake.CamShake();
        // Bombs is the remaining stock, bombsNum counts total uses, and bombUsed records that a
        // bomb has been used.
        GameManager.Bombs--;
        GameManager.bombsNum++;
        GameManager.bombUsed = true;
        bombEffect.SetActive(true);
    }
    private void disableBomb()
    {
        heatedCoal.SetActive(false);
        bombEffect.SetActive(false);
    }
    private void Attack()
    {
        swordSwing.Play();
        playerAnimator.SetTrigger("Attack");
        attacking = true;
        // Update switches the hitbox off again once timeToAttack has passed.
        attackArea.SetActive(attacking);
    }
}
