/*
 * Subtracts each hit from health and destroys the object at zero or below.
 */
using UnityEngine;

public class Elemental_Box : MonoBehaviour
{
    public int health = 10;

    public void TakeDamage(int damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
