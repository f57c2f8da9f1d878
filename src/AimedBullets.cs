/*
 * Fires a one-shot projectile at the Player-tagged object's position at spawn time, then destroys
 * itself once timer passes timerMax; it keeps its first velocity and does not follow the player
 * afterwards.
 */
using UnityEngine;

public class AimedBullets : MonoBehaviour
{
    private GameObject player;
    private Rigidbody2D rb;
    public float speed;
    public float timer;
    public float timerMax;
    public bool rotateObj;
    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        // The direction is normalized before scaling, so speed alone sets the velocity whatever
        // the distance to the player.
        Vector3 moveDir = player.transform.position - transform.position;
        rb.velocity = new Vector2(moveDir.x, moveDir.y).normalized * speed;
        if(rotateObj){
            // Negating both components gives the angle of the reverse direction; the +90 then
            // turns the sprite a further quarter turn.
            float angle = Mathf.Atan2(-moveDir.y, -moveDir.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0,0,angle+90);
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(timer > timerMax){
            Destroy(this.gameObject);
        }
    }
}
