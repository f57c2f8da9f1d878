/*
 * Piercing shot. It flies along its spawn facing at a constant velocity. It deals 30 damage to
 * each enemy, explosive object or turret it passes, and a hit does not destroy it. It removes
 * itself once no camera renders it.
 */
using UnityEngine;

public class ElectricPiercer : MonoBehaviour
{
    public float speed = 40f;
    public int damage = 30;
    public Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb.velocity = transform.right * speed;
    }

    private void OnTriggerEnter2D(Collider2D hitinfo)
    {
        EnemyHealth enemy = hitinfo.GetComponent<EnemyHealth>();
        ExplosiveObjects crates = hitinfo.GetComponent<ExplosiveObjects>();
        Turret_Behavior turret = hitinfo.GetComponent<Turret_Behavior>();
        // A collider that carries more than one of these components takes damage through each of
        // them.
        if (enemy != null)
        {
            enemy.TakeDamage(damage);
            if (enemy.type == 4)
            {
                enemy.TakeDamage(0);
            }
        }
        if (crates != null)
        {
            crates.TakeDamage(damage);
        }

        if (turret != null)
        {
            turret.TakeDamage(damage);
        }
    }

    private void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
