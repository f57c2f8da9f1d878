/*
 * Moves a bullet in a straight line from its spawn point, recomputing the position each frame from
 * elapsed time instead of using physics, and destroys it after bulletLife seconds.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class BHBullet : MonoBehaviour
{
    public float rotation;
    
    private Vector2 spawnPoint;
    public float bulletLife = 1f;
    public float timer;
    public float speed = 1f;
    //stop projectiles
    public bool Freeze;

    void Start()
    {
        spawnPoint = new Vector2(transform.position.x, transform.position.y);
    }

    // Update is called once per frame
    void Update()
    {
        // The lifetime check runs before the timer advances, so the bullet is moved one more frame
        // before it is destroyed.
        if(timer > bulletLife){
            Destroy(this.gameObject);
        }
        timer += Time.deltaTime;
        transform.position = Movement(timer);
    }

    Vector2 Movement(float timer){
        // The offset is timer*speed along transform.right; for example, speed 2 at 0.5 s facing
        // 90° gives right (0,1), which puts the bullet 1 unit above spawnPoint.
        float posY = (timer*speed) * transform.right.x;
        float posX = (timer*speed) * transform.right.y;

        return new Vector2(posY + spawnPoint.x, posX + spawnPoint.y);
    }
    
}
