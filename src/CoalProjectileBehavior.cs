/*
 * Straight-flying projectile. Start turns it to one of seven fixed angles chosen by bulletDir and
 * launches the Rigidbody2D along its new right axis. Update destroys it once it has lived more
 * than 10 seconds.
 */
using UnityEngine;

public class CoalProjectileBehavior : MonoBehaviour
{
    public float speed = 20f;
    public Rigidbody2D rb;
    /// <summary>
    /// 1 keeps the spawn rotation, and 2 to 7 set a z angle of 90, -90, 30, -30, 130 or -130
    /// degrees. Any other value leaves the velocity unset.
    /// </summary>
    public int bulletDir = 1;
    private float timer = 0;

    // Start is called before the first frame update
    void Start()
    {
        if (bulletDir == 1)
        {
            rb.velocity = transform.right * speed;
        }
        if (bulletDir == 2)
        {
            // Rotating first makes transform.right point along the new angle. Here right becomes
            // world up, so the velocity is (0, 20) at the default speed.
            transform.eulerAngles = new Vector3(0, 0, 90);
            rb.velocity = transform.right * speed;
        }
        if (bulletDir == 3)
        {
            transform.eulerAngles = new Vector3(0, 0, -90);
            rb.velocity = transform.right * speed;
        }
        if (bulletDir == 4)
        {
            transform.eulerAngles = new Vector3(0, 0, 30);
            rb.velocity = transform.right * speed;
        }
        if (bulletDir == 5)
        {
            transform.eulerAngles = new Vector3(0, 0, -30);
            rb.velocity = transform.right * speed;
        }
        if (bulletDir == 6)
        {
            transform.eulerAngles = new Vector3(0, 0, 130);
            rb.velocity = transform.right * speed;
        }
        if (bulletDir == 7)
        {
            transform.eulerAngles = new Vector3(0, 0, -130);
            rb.velocity = transform.right * speed;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The timer adds real frame time, so the lifetime is the same at any frame rate.
        timer += Time.deltaTime;
        if (timer > 10)
        {
            Destroy(gameObject);
        }
    }
}
