/*
 * Moves the player by the arrow keys or the gamepad d-pad at speedCap units per second, turning it
 * to face left or right. A hazard trigger lowers GameManager.Health by an amount chosen by hazard
 * type and difficulty, plays the hit sound and starts one second in which further hazards do
 * nothing. Once GameManager.Lives is -1 or less, the player hides, stops and shows the continue
 * screen until revive is called.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    //the player on foot (Deciro is "player", Lazo is "player2"), the stage counterpart of BH_Movement
    public float speedCap = 5f;
    public float power;
    public ContinueScreen continueShow;

    [SerializeField] AudioSource hitSound;
    [SerializeField] SpriteRenderer sprite;
    bool isDead = false;
    bool isInvincible = false;
    private PlayerControls controls;

    private void OnEnable()
    {
        controls.Enable();
    }
    private void OnDisable()
    {
        controls.Disable();
    }
    private void Awake()
    {
        sprite = GetComponentInChildren<SpriteRenderer>();
        controls = new PlayerControls();
    }

    void Update()
    {
        // This check comes before any input is read, so movement stops in the same frame the last
        // life is lost.
        dead();
        if (isDead)
        {
            return;
        }
        if (Input.GetKey(KeyCode.RightArrow) || controls.Moving.Right.IsPressed())
        {
            transform.position += Vector3.right * speedCap * Time.deltaTime;
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        if (Input.GetKey(KeyCode.LeftArrow) || controls.Moving.Left.IsPressed())
        {
            transform.position += Vector3.right * -speedCap * Time.deltaTime;
            // With both directions held, the two moves cancel out, but the facing ends at 180
            // because this check comes last.
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        if (Input.GetKey(KeyCode.UpArrow) || controls.Moving.Up.IsPressed())
        {
            transform.position += Vector3.up * speedCap * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.DownArrow) || controls.Moving.Down.IsPressed())
        {
            transform.position += Vector3.up * -speedCap * Time.deltaTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        HazardManager hazard = collision.GetComponent<HazardManager>();
        if (hazard != null && !isInvincible && !isDead)
        {
            int damage = hazardDamage(hazard.hazType);
            // An unlisted hazard type gives 0, so touching it costs nothing and plays no sound and
            // starts no invincibility.
            if (damage > 0)
            {
                GameManager.Health -= damage;
                GameManager.tookDamage = true;
                iFrames();
            }
        }
    }

    //the same amounts as BH_Movement's hazards
    private int hazardDamage(int hazType)
    {
        int difficulty = GameManager.difficulty;
        switch (hazType)
        {
            case 1: return 10;
            case 2: return 100;
            // For example, difficulty 2 gives 50, and any difficulty other than 1 or 2, including
            // 3, gives 100.
            case 3: return difficulty == 1 ? 35 : difficulty == 2 ? 50 : 100;
            case 4: return difficulty == 1 ? 20 : difficulty == 2 ? 24 : difficulty == 3 ? 60 : 100;
            case 5: return difficulty == 1 ? 10 : difficulty == 2 ? 13 : difficulty == 3 ? 30 : 100;
            case 13: return difficulty == 1 ? 15 : difficulty == 2 || difficulty == 3 ? 65 : 100;
            case 17: return difficulty == 1 ? 23 : difficulty == 2 || difficulty == 3 ? 37 : 100;
            default: return 0;
        }
    }

    void dead()
    {
        if (GameManager.Lives <= -1 && !isDead)
        {
            isDead = true;
            // An all-zero Color32 makes the sprite fully transparent rather than disabling the
            // object.
            sprite.color = new Color32(0, 0, 0, 0);
            continueShow.showScreen();
        }
    }

    public void revive()
    {
        isDead = false;
        // Lives are left as they are, so the caller must raise them above -1 first, or the next
        // dead check hides the player again.
        sprite.color = Color.white;
    }

    private void iFrames()
    {
        hitSound.Play();
        isInvincible = true;
        // Invoke finds the method by this name string, so renaming removeInvince also means
        // changing the string.
        Invoke("removeInvince", 1f);
    }
    private void removeInvince()
    {
        isInvincible = false;
    }
}
