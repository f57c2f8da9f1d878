/*
 * Fireball aimed at the object tagged "Player" at spawn: Start sets its velocity and rotation
 * once. Update rescales that velocity each frame to a difficulty speed and destroys it after 10
 * seconds.
 */
using UnityEngine;

public class Fireball : MonoBehaviour
{
    private GameObject player;
    public float speed;
    private Rigidbody2D rb;
    private float timer;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        Vector3 direction = player.transform.position - transform.position;
        rb.velocity = new Vector2(direction.x, direction.y).normalized * speed;
        float rot = Mathf.Atan2(-direction.y, -direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rot + 90);
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if(timer > 10)
        {
            Destroy(gameObject);
        }

        //Increase speed based off difficulty level
        if(GameManager.difficulty == 1)
        {
            // Difficulty 1 gives 6, 2 or 3 give 9, and 4 gives 12; any other value keeps the
            // Inspector speed used in Start.
            speed = 6;
        }
        else if (GameManager.difficulty == 2 || GameManager.difficulty == 3)
        {
            speed = 9;
        }
        else if (GameManager.difficulty == 4)
        {
            speed = 12;
        }
        // Normalizing keeps the heading and changes only the magnitude, e.g. velocity (3,4) on
        // difficulty 4 becomes (7.2,9.6).
        rb.velocity = rb.velocity.normalized * speed;
    }
}
