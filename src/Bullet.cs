/*
 * Drives one fired projectile. On spawn it picks a flight angle from bulletDir and launches the
 * Rigidbody2D. Every frame it recomputes damage from the player's power and its own bulletType. On
 * contact it passes that damage to any enemy, explosive or turret component it touches, then
 * removes itself. The player is looked up by name in Start, so powerValues needs Start to have run
 * first.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public Rigidbody2D rb;
    public float speed = 20f;
    public int damage = 10;
    /// <summary>
    /// Only the value 1 selects the higher damage column in powerValues; every other value uses the
    /// lower one.
    /// </summary>
    public int bulletType;

    /// <summary>
    /// Chooses the launch angle in Start: 1 keeps the spawn rotation, 2 to 7 set a fixed z angle,
    /// and any other value sets no velocity at all.
    /// </summary>
    public int bulletDir = 1;

    Movement player;

    void Start()
    {
        player = GameObject.Find("player").GetComponent<Movement>();

        if(bulletDir == 1)
        {
            rb.velocity = transform.right * speed;
        }

        if (bulletDir == 2)
        {
            // The rotation has to be set before transform.right is read, so that the velocity
            // follows the new angle rather than the spawn angle.
            transform.eulerAngles = new Vector3(0f, 0f, 90f);
            rb.velocity = transform.right * speed;
        }

        if (bulletDir == 3)
        {
            transform.eulerAngles = new Vector3(0f, 0f, -90f);
            rb.velocity = transform.right * speed;
        }

        if (bulletDir == 4)
        {
            // Example: at 30 degrees and speed 20, the velocity comes out at about (17.3, 10).
            transform.eulerAngles = new Vector3(0f, 0f, 30f);
            rb.velocity = transform.right * speed;
        }

        if (bulletDir == 5)
        {
            transform.eulerAngles = new Vector3(0f, 0f, -30f);
            rb.velocity = transform.right * speed;
        }

        if (bulletDir == 6)
        {
            transform.eulerAngles = new Vector3(0f, 0f, 130f);
            rb.velocity = transform.right * speed;
        }

        if (bulletDir == 7)
        {
            transform.eulerAngles = new Vector3(0f, 0f, -130f);
            rb.velocity = transform.right * speed;
        }

    }

    /// <summary>
    /// Maps player.power to damage by exact matches on the steps 0, 0.5, 1, 1.5, 2 and 3, plus
    /// anything at 3.1 or above. A power between steps, such as 2.5, matches no branch and keeps
    /// the previous damage. For example, power 1.5 gives 25, or 33 when bulletType is 1.
    /// </summary>
    void powerValues()
    {
        // Both halves of this condition reduce to bulletType not being 1.
        if (player.power == 0 && bulletType == 0 || player.power == 0 && bulletType != 1)
        {
            damage = 10;
        }
        if (player.power == 0 && bulletType == 1)
        {
            damage = 18;
        }

        if (player.power == 0.5 && bulletType == 0 || player.power == 0.5 && bulletType != 1)
        {
            damage = 15;
        }
        if (player.power == 0.5 && bulletType == 1)
        {
            damage = 23;
        }

        if (player.power == 1 && bulletType == 0 || player.power == 1 && bulletType != 1)
        {
            damage = 20;
        }
        if (player.power == 1 && bulletType == 1)
        {
            damage = 28;
        }

        if (player.power == 1.5 && bulletType == 0 || player.power == 1.5 && bulletType != 1)
        {
            damage = 25;
        }
        if (player.power == 1.5 && bulletType == 1)
        {
            damage = 33;
        }

        if (player.power == 2 && bulletType == 0 || player.power == 2 && bulletType != 1)
        {
            damage = 30;
        }
        if (player.power == 2 && bulletType == 1)
        {
            damage = 36;
        }

        if (player.power == 3 && bulletType == 0 || player.power == 3 && bulletType != 1)
        {
            damage = 40;
        }
        if (player.power == 3 && bulletType == 1)
        {
            damage = 44;
        }

        if (player.power >= 3.1 && bulletType == 0 || player.power >= 3.1 && bulletType != 1)
        {
            damage = 49;
        }
        if (player.power >= 3.1 && bulletType == 1)
        {
            damage = 55;
        }
    }

    void Update()
    {
        // Recomputing every frame lets damage follow power changes made after the bullet has
        // spawned.
        powerValues();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // A solid contact with a bulletproofwall-tagged object leaves the bullet alive; contact
        // with anything else removes it.
        if(col.gameObject.tag == "bulletproofwall")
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
        ExplosiveObjects explosive = hitinfo.GetComponent<ExplosiveObjects>();
        Turret_Behavior turret = hitinfo.GetComponent<Turret_Behavior>();

        // Each component found takes damage on its own, so one collider that carries several of
        // them is hit by each one.
        if (enemy != null)
        {
            enemy.TakeDamage(damage);

            if(enemy.type == 4)
            {
                enemy.TakeDamage(0);
            }
        }

        if(explosive != null)
        {
            explosive.TakeDamage(damage);
        }

        if(turret != null)
        {
            turret.TakeDamage(damage);
        }

        // The bullet is destroyed after dealing damage, except when the trigger's object is tagged
        // bulletproofwall.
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
