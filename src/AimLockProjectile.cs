using UnityEngine;

/// <summary>
/// Aimed at the player's position once at spawn. The heading never changes after that; only the
/// speed follows the current difficulty every frame.
/// </summary>
public class AimLockProjectile : MonoBehaviour
{
    //This script handles the aim lock projectile of the boss 1 aim lock uzi

    //find the player
    private GameObject player;
    private Rigidbody2D rb;

    //normal speed and speed based off difficulity level
    public float speed;
    public float easySpeed;
    public float hardSpeed;
    public float berzerkSpeed;

    //timers
    private float timer;
    private float delayTime;

    //This is for Lazor site, since the lazor site had to be with an animator at the time of creation, I had to find a work around since there was to be an object under the player and
    //another object on top of the player at the same time - allowing the player to see around the personal wall.
    //if the player got hit by the parent laser ray - the lazors should be deleted, otherwise the lazors should collide with the walls and player

    public bool destroyOnTrigger;
    public bool destroyOnCollision;
    public bool delay;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        
        //moves towards the player and times it in with the velocity
        player = GameObject.FindGameObjectWithTag("Player");
        Vector3 direction = player.transform.position - transform.position;
        // The direction is normalized, so the launch speed is the Inspector speed whatever the
        // distance to the player.
        rb.velocity = new Vector2(direction.x, direction.y).normalized * speed;
        // Atan2 of the negated offset is the angle from the player back toward the bullet, and 90
        // degrees is added on top.
        float rot = Mathf.Atan2(-direction.y, -direction.x) * Mathf.Rad2Deg;
        //rotates the bullet towards the player
        transform.rotation = Quaternion.Euler(0f, 0f, rot + 90);
        

        // With delay set, both destroy flags start false, so early contacts don't remove the
        // bullet until Update re-arms them.
        if(delay == true)
        {
            destroyOnTrigger = false;
            destroyOnCollision = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        delayTime += Time.deltaTime;

        //if the timer is longer then 10 seconds destroy
        if (timer > 10)
        {
           
            Destroy(gameObject);
            
        }

        //Changes speed level based off difficulty level
        if(GameManager.difficulty == 1)
        {
            speed = easySpeed;
        }
        else if(GameManager.difficulty == 2)
        {
            speed = speed;
        }
        else if(GameManager.difficulty == 3)
        {
            speed = hardSpeed;
        }
        else if(GameManager.difficulty == 4)
        {
            speed = berzerkSpeed;
        }
        // This only rescales the magnitude and keeps the launch heading; a zero velocity stays
        // zero.
        rb.velocity = rb.velocity.normalized * speed;

        //delay for destroying objects
        if(delayTime > .03f && delay == true)
        {
            delayTime = 0;
            destroyOnTrigger = true;
            destroyOnCollision = true;
        }
        
    }

    //old collision - getting the objects to collide when the player is not within the parent laser ray
    //activating the collision methods when the timer count for delay is up.
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Contact destroys the bullet only when the flag is armed.
        if (destroyOnTrigger == true)
        {
            Destroy(gameObject);
        }
    }

    //old method of destroying the second lazor when laser lockdown was used.
    //But with the timer fix, this method is cancelled out
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (destroyOnCollision == true)
        {
            Destroy(gameObject);
        }
    }
}
