/*
 * Homing shot: on Start it locks onto a random object tagged "Enemy", then each physics step moves
 * straight at it. When that target is gone it looks up any "Enemy" and waits one step. Update
 * destroys it after a lifetime chosen by difficulty.
 */
using UnityEngine;

public class AceBurst : MonoBehaviour
{

    public float speed = 50f;
    public GameObject target;
    private Rigidbody2D rb;
    private GameObject[] enemyFound;
    public float distance;
    private float timer;
    
    public float rotateSpeed = 200f;

    private float numberBeforeDeletion;
    
    void Start()
    {
        //Find the target
        enemyFound = GameObject.FindGameObjectsWithTag("Enemy");

        // Random.Range with ints excludes the upper bound, so the index is always valid. With no
        // enemies, target keeps its Inspector value.
        if (enemyFound.Length > 0) target = enemyFound[Random.Range(0, enemyFound.Length)];
        rb = GetComponent<Rigidbody2D>();

        if(GameManager.difficulty == 1 || GameManager.difficulty == 2 || GameManager.difficulty == 3)
        {
            // Difficulties 1–3 give a 5-second lifetime; any other value, such as 4, gives 3.4
            // seconds.
            numberBeforeDeletion = 5f;
        }
        else
        {
            numberBeforeDeletion = 3.4f;
        }
    }

    void FixedUpdate()
    {
        // Unity's == null is also true for a destroyed target, so a killed enemy sends control to
        // the lookup branch.
        if(target != null)
        {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so with speed 50 and a 0.02 step
        // the shot closes up to 1 unit per step.
        distance = Vector2.Distance(transform.position, target.transform.position);
        Vector2 direction = target.transform.position - transform.position;
        direction.Normalize();

        //move twards the target
        transform.position = Vector2.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);

        if (target == null)
        {
            target = GameObject.FindWithTag("Enemy");
          
        }
        }
        else
        {
            target = GameObject.FindWithTag("Enemy");
            return;
        }
    }

    void Update()
    {
        timer += Time.deltaTime;
        //if the timer is longer than the deletion time delete
        if (timer > numberBeforeDeletion)
        {
            Destroy(gameObject);
        }
    }
}
