/*
 * Damage zone that hurts whatever enters it. EnemyHealth, Rewind_Behavior and BossHealth are each
 * checked separately, so an object carrying several is damaged through each.
 */
using UnityEngine;

public class EnemyDamageTrigger : MonoBehaviour
{
    public int damage = 500;

    void OnTriggerEnter2D(Collider2D hitinfo)
    {
        EnemyHealth enemy = hitinfo.GetComponent<EnemyHealth>();
        Rewind_Behavior enemyR = hitinfo.GetComponent<Rewind_Behavior>();
        BossHealth bossHealth = hitinfo.GetComponent<BossHealth>();
        if (enemy != null)
        {
            // Enemy types 2 and 4 receive a zero-damage call instead; every other type takes the
            // full damage, 500 by default.
            if (enemy.type != 4 && enemy.type != 2)
            {
                enemy.TakeDamage(damage);
            }
            if (enemy.type == 4 || enemy.type == 2)
            {
                enemy.TakeDamage(0);
            }
        }
        if (enemyR != null)
        {
            enemyR.TakeDamage(damage);
        }
        if (bossHealth != null)
        {
            bossHealth.TakeDamage(damage);
        }
    }
}
