/*
 * Chases a player object once it comes within distanceRenderer, facing it by flipping the sign of
 * its x scale. Within attackDistance it stops, waits 1.3 s, then enables an electric attack for 2
 * s before resuming the chase. The Invoke chain from Attacking to revertAttacking carries this
 * cycle. The Animator must define "Moving" and "Attacking" bools. ElectricSound is public and is
 * meant to be called from outside.
 */
using UnityEngine;

public class Jolt_Behavior : MonoBehaviour
{

    [SerializeField]
    private int distanceRenderer = 13, attackDistance = 5;
    public GameObject player;


    public float speed;
    private float distance;

    private bool follow;

    private Animator animatorController;
    private Rigidbody2D rb;

    private bool isGonnaAttack;



    [SerializeField]
    GameObject electricAttack;

    void Awake() {
        animatorController = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();

    }

    // Update is called once per frame
    void Update()
    {
        distance = Vector2.Distance(transform.position, player.transform.position);
        Vector2 direction = player.transform.position - transform.position;
        direction.Normalize();

        Vector3 movement = transform.localScale;
        // follow latches on; only the attack below turns it off, and revertAttacking turns it back
        // on.
        if (distance < distanceRenderer) {
            follow = true;

        }

        if (follow) {
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
            animatorController.SetBool("Moving", true);
            if (player.transform.position.x < transform.position.x) {
                movement.x = Mathf.Abs(movement.x) * -1;
            }
            else {
                movement.x = Mathf.Abs(movement.x);
            }
            transform.localScale = movement;
        }
        // Clearing follow makes this fire once per approach, so only one Attacking is queued per
        // cycle.
        if (distance < attackDistance && follow) {
            follow = false;
            isGonnaAttack = true;
            // After the attack speed is restored to a fixed 3, not to the inspector value.
            speed = 0f;
            Invoke("Attacking", 1.3f);
        }
        if (isGonnaAttack) {
            animatorController.SetBool("Moving", false);
        }

        

        

        
    }
    /// <summary>
    /// Sets "Moving" off again before "Attacking" on, so both bools are never true together.
    /// </summary>
    private void Attacking() { 
        animatorController.SetBool("Moving", false);
        animatorController.SetBool("Attacking", true);
       
        electricAttack.SetActive(true);
        isGonnaAttack = false;
        Invoke("revertAttacking", 2f);
    }

    /// <summary>
    /// Ends the attack, resumes following and stops the electric sound started through
    /// ElectricSound.
    /// </summary>
    private void revertAttacking() {
        electricAttack.SetActive(false);
        animatorController.SetBool("Attacking", false);
        follow = true;
        animatorController.SetBool("Moving", true);
        speed = 3f;
        electricSound.Stop();
    }

    [SerializeField]
    AudioSource electricSound;

    public void ElectricSound() {
        electricSound.Play();
    }
}
