/*
 * Handles a projectile whose damage is reset every frame from bulletType and from whether Left
 * Shift is held. It applies that damage to any Rewind_Behavior or BossHealth component it enters.
 */
using UnityEngine;

public class DeciroBH_Bullet : MonoBehaviour
{
    public int damage = 1;

    public int bulletType = 1;

    void OnTriggerEnter2D(Collider2D hitinfo)
    {
        Rewind_Behavior rewind = hitinfo.GetComponent<Rewind_Behavior>();
        BossHealth boss = hitinfo.GetComponent<BossHealth>();

        if (rewind != null)
        {
            rewind.TakeDamage(damage);
        }

        if (boss != null)
        {
            boss.TakeDamage(damage);
        }

        // Unlike solid collisions, trigger hits on bulletproofwall or Enemy tags destroy the
        // bullet.
        if (hitinfo.gameObject.tag == "bulletproofwall")
        {
            Destroy(gameObject);
        }

        if (hitinfo.gameObject.tag == "Enemy")
        {
            Destroy(gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // A solid collision with a bulletproofwall-tagged object leaves the bullet alive; anything
        // else removes it.
        if (collision.gameObject.tag == "bulletproofwall")
        {
            print("none");
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        // Holding Left Shift gives the lower value; for example, type 2 deals 2 instead of 4.
        // Types outside 1 to 3 keep the current damage.
        switch (bulletType)
        {
            case 1:
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    damage = 1;
                }
                else
                {
                    damage = 2;
                }
                break;

            case 2:
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    damage = 2;
                }
                else
                {
                    damage = 4;
                }
                break;

            case 3:
                if (Input.GetKey(KeyCode.LeftShift))
                {
                    damage = 2;
                }
                else
                {
                    damage = 5;
                }
                break;

        }
    }
}
