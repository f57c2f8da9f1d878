using UnityEngine;

public class HazardManager : MonoBehaviour
{
    //this script manages the damage level, sent by other objects
    public int hazType = 1;

    public bool isBHProjectile;

    /// <summary>
    /// Only projectiles flagged isBHProjectile are removed, and only when they touch something that
    /// has an EnemyDamageTrigger.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<EnemyDamageTrigger>() != null && isBHProjectile == true)
        {
            Destroy(gameObject);
        }

    }   
}
