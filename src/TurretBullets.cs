/*
 * Bullet fired along its right axis. On a trigger hit it damages any EnemyHealth, ExplosiveObjects
 * and Turret_Behavior on the target, each separately. On a solid or trigger contact it is
 * destroyed unless the other object is tagged bulletproofwall.
 */
using UnityEngine;

public class TurretBullets : MonoBehaviour
{
    public Rigidbody2D rb;
    public float speed = 20f;
    public int damage = 10;

    void Start()
    {
        rb.velocity = transform.right * speed;
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "bulletproofwall")
        {
            print("none");
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D hitinfo)
    {
        EnemyHealth enemy = hitinfo.GetComponent<EnemyHealth>();
        ExplosiveObjects objectP = hitinfo.GetComponent<ExplosiveObjects>();
        Turret_Behavior tBullets = hitinfo.GetComponent<Turret_Behavior>();

        if (enemy != null)
        {
            enemy.TakeDamage(damage);
            // Type 4 enemies get an extra zero-damage call after the normal damage.
            if (enemy.type == 4)
            {
                enemy.TakeDamage(0);
            }
        }
       if (objectP != null)
       {
            objectP.TakeDamage(damage);
       }
       if (tBullets != null)
        {
            tBullets.TakeDamage(damage);
        }
        if (hitinfo.gameObject.tag == "bulletproofwall")
        {
            print("none");
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
