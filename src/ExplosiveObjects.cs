/*
 * Subtracts each hit from health, and at zero or below spawns the explosion effect at the object's
 * position, then destroys the object.
 */
using UnityEngine;

public class ExplosiveObjects : MonoBehaviour
{
    public int health = 10;
    [SerializeField] private GameObject explosionEffect;

    public void TakeDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Instantiate(explosionEffect, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
