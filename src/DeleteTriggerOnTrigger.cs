/*
 * When the player enters, destroys the linked object and this trigger together.
 */
using UnityEngine;

public class DeleteTriggerOnTrigger : MonoBehaviour
{
    [SerializeField]
    private GameObject theObject;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            Destroy(theObject);
            Destroy(gameObject);
        }
    }
}
