using UnityEngine;

/// <summary>
/// Aims once at an object tagged "Enemy" at spawn, flies straight at normalized speed, and destroys
/// itself after more than 10 seconds.
/// </summary>
public class BHCoalPrj : MonoBehaviour
{


    //This script manages the coal projectile for the final boss

    private GameObject player;
    public float speed;
    private Rigidbody2D rb;
    private float timer;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        //aims the bullet towards the target
        player = GameObject.FindGameObjectWithTag("Enemy");
        Vector3 direction = player.transform.position - transform.position;
        rb.velocity = new Vector2(direction.x, direction.y).normalized * speed;
        // Heading is the angle of the reversed offset plus 90 degrees, set once at spawn.
        float rot = Mathf.Atan2(-direction.y, -direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rot + 90);
    }

    // destroys object if timer gets too high
    private void Update()
    {
        timer += Time.deltaTime;
        
        if(timer > 10)
        {
            Destroy(gameObject);
        }
    }
}
