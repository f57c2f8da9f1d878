/*
 * Hopping enemy that, once the player is within distanceRenderer, starts an endless one-second
 * cycle of moving toward the player and pausing. That cycle is driven by Invoke calls alternating
 * between stopHopping and continueHopping. Within 7 units it shows a radius sprite and plays its
 * attack sound once. The onetime flags ensure the sound, growl and hop cycle each start a single
 * time. enableHitbox is public.
 */
using UnityEngine;

public class Wiffler_Behavior : MonoBehaviour
{
    [SerializeField]
    private int distanceRenderer = 13;
    public GameObject player;

    public float speed;
    private float distance;

    public bool follow;

    private SpriteRenderer spriteRenderer;
    private Rigidbody2D wifflerRigidBody;

    private Animator wifflerAnimator;

    [SerializeField]
    GameObject radiusSprite, radiusHitbox;
    [SerializeField]
    private AudioSource growl, attackSound;

    private bool onetime, onetime2;
    void Awake() {
        wifflerRigidBody = GetComponent<Rigidbody2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    void Start() { 
        wifflerAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector2.Distance(transform.position, player.transform.position);
        Vector2 direction = player.transform.position - transform.position;
        direction.Normalize();
        // Nothing here hides radiusSprite again, so it stays visible once the player has come this
        // close.
        if (distance < 7f) {
            radiusSprite.SetActive(true);
            if (!onetime) {
                onetime = true;
                attackSound.Play();
            }
            
        }
        if (distance < distanceRenderer)
        {
            // Guarding with onetime2 prevents stacking extra Invoke chains, which would otherwise
            // start every frame the player stays in range.
            if (!onetime2) { 
            onetime2 = true;
            walkFunction();
            growl.Play();
            }
            
        }
        if (follow) {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
            if (player.transform.position.x < transform.position.x) {
                spriteRenderer.flipX = true;
            } else {
                spriteRenderer.flipX = false;
            }
        }

        
    }

    void walkFunction() { 
        follow = true;
        Invoke("stopHopping", 1f);
    }

    /// <summary>
    /// Pauses for 1 s; the Animator comes from Start, which has run by the time this first fires.
    /// </summary>
    void stopHopping() {
        wifflerAnimator.SetBool("hop", false);
        speed = 0;
        follow = false;
        Invoke("continueHopping", 1f);
    }

    /// <summary>
    /// Speed becomes a fixed 7, so the inspector speed only applies to the very first hop.
    /// </summary>
    void continueHopping() { 
        wifflerAnimator.SetBool("hop", true);
        speed = 7;
        follow = true;
        Invoke("stopHopping", 1f);
    }

    public void enableHitbox() { 
        radiusHitbox.SetActive(true);
    }
}
