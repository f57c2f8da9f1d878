/*
 * Melee enemy that starts chasing the player within distanceRenderer, faces it by x scale, and
 * within distancetoAttack stops and sets the Animator's "attacking" bool. It resumes only when
 * returntoWalk is called from outside. returntoWalk re-enables following and restores the
 * difficulty speed. Start applies the same speed table, overriding the inspector speed: 3, 5, 6 or
 * 7 for difficulties 1 to 4, otherwise 5. PlaySwordSound is likewise public.
 */
using UnityEngine;

public class Veteran_Behavior : MonoBehaviour
{
    [SerializeField]
    private int distanceRenderer = 9, distancetoAttack = 6;
    public GameObject player;


    public float speed;
    private float distance;

    private bool follow, attack, destroyIdle;

    private Animator gruntAnimator;
    private Rigidbody2D gruntRigidBody;

    [SerializeField]
    AudioSource swordSlash;

    void Awake() {
        gruntRigidBody = GetComponent<Rigidbody2D>();
        gruntAnimator = GetComponent<Animator>();
    }

    void Start() {
        switch (GameManager.difficulty) {
            case 1:
                speed = 3;
                break;
            case 2:
                speed = 5;
                break;
            case 3:
                speed = 6;
                break;
            case 4:
                speed = 7;
                break;
            default:
                speed = 5;
                break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        distance = Vector2.Distance(transform.position, player.transform.position);
        Vector2 direction = player.transform.position - transform.position;
        direction.Normalize();

        Vector3 movement = transform.localScale;
        // follow latches on here; only the attack check below clears it.
        if (distance < distanceRenderer) {
            destroyIdle = true;
            follow = true;
            

        }
        
        if(follow) {
            gruntAnimator.SetBool("walking", true);
            transform.position = Vector2.MoveTowards(transform.position, player.transform.position, speed * Time.deltaTime);
            if (player.transform.position.x < transform.position.x) {
                movement.x = Mathf.Abs(movement.x) * -1;
            }
            else
            {
                movement.x = Mathf.Abs(movement.x);
            }
            transform.localScale = movement;
        }
        // Because follow is cleared, SwordAttack triggers once per approach, and the enemy stays
        // at speed 0 until returntoWalk runs.
        if (distance < distancetoAttack && follow) {
            follow = false;
            speed = 0f;
            SwordAttack();
            
        }
    }

    void SwordAttack() {

            gruntAnimator.SetBool("attacking", true);
    }

    /// <summary>
    /// Required to end an attack; without this call the enemy stays frozen in its attack pose.
    /// </summary>
    public void returntoWalk() {
        follow = true;
        gruntAnimator.SetBool("attacking", false);
        gruntAnimator.SetBool("walking", true);
        switch (GameManager.difficulty) {
            case 1:
                speed = 3;
                break;
            case 2:
                speed = 5;
                break;
            case 3:
                speed = 6;
                break;
            case 4:
                speed = 7;
                break;
            default:
                speed = 5;
                break;
        }
    
    }

    public void PlaySwordSound() {
        swordSlash.Play();
    }
}
