using UnityEngine;

public class DesertEaglePrj : MonoBehaviour
{
    //This script handles the desert eagle logic
    private GameObject player;
    public float speed;
    private Rigidbody2D rb;
    [SerializeField] private float rotationAngle;
    //assigns starting angle for the bullet to follow
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        Vector3 direction = player.transform.position - transform.position;
        // Only the horizontal offset is used, so the bullet travels straight left or right. If the
        // player shares its x position, the vector is zero and the bullet doesn't move.
        rb.velocity = new Vector2(direction.x, 0).normalized * speed;
        // The sprite angle comes from the Inspector, not from the direction of travel.
        transform.eulerAngles = new Vector3(0, 0, rotationAngle);
    }

    
    /// <summary>
    /// Any trigger or collision destroys the bullet; there is no tag check.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(gameObject);
    }

    //old collison - when desert eagles collide with walls they should be deleted
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Destroy(gameObject);
    }
}
