/*
 * Melee hitbox for the sword. Each frame it reads the weapon mode from the RemedSword on the
 * object named player2, stores it in swordType and turns it into damage. On contact it deals that
 * damage to enemies and elemental boxes and presses buttons. RemedSword switches this object on
 * and off, so hits only land while a swing is active.
 */
using UnityEngine;

public class AttackArea : MonoBehaviour
{
    /// <summary>
    /// Starts at 60, but Update overwrites it on the first frame whenever swordType is 1, 2 or 3.
    /// </summary>
    private int damage = 60;
    public int swordType = 1;

    private RemedSword remedChar;

    private void Awake()
    {
        remedChar = GameObject.Find("player2").GetComponent<RemedSword>();
    }

    // Update is called once per frame
    void Update()
    {
        // transferNum 1 to 3 maps straight to swordType, and any other value leaves swordType as
        // it was. Example: transferNum 3 gives swordType 3 and damage 69.
        if (remedChar.transferNum == 1)
        {
            swordType = 1;
        }
        if (remedChar.transferNum == 2)
        {
            swordType = 2;
        }
        if (remedChar.transferNum == 3)
        {
            swordType = 3;
        }
        if (swordType == 1)
        {
            damage = 48;
        }
        if (swordType == 2)
        {
            damage = 52;
        }
        if (swordType == 3)
        {
            damage = 69;
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.GetComponent<EnemyHealth>() != null)
        {
            EnemyHealth enemyHealth = collider.GetComponent<EnemyHealth>();
            // Type 5 enemies take damage only from swordType 2; the other sword types pass through
            // them.
            if (collider.GetComponent<EnemyHealth>().type == 5)
            {
                if (swordType == 2)
                {
                    enemyHealth.TakeDamage(damage);
                }
            }
            else
            {
                // Type 2 enemies that are not crates take nothing, and the early return also skips
                // the button and elemental box checks below.
                if (collider.GetComponent<EnemyHealth>().type == 2 && !collider.GetComponent<EnemyHealth>().isCrate)
                {
                    return;
                }

                enemyHealth.TakeDamage(damage);
            }
        }

        if (collider.GetComponent<ButtonBehavior>() != null)
        {
            collider.GetComponent<ButtonBehavior>().triggered = true;
        }
        if (collider.GetComponent<Elemental_Box>() != null)
        {
            collider.GetComponent<Elemental_Box>().TakeDamage(damage);
        }
    }
}
