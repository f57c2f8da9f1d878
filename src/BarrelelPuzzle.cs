/*
 * One-shot puzzle: the first object tagged Bullet to enter the trigger removes the collision
 * barrier, recolors the barrel, swaps this sprite to the opened cage and plays the water-rise
 * sound.
 */
using UnityEngine;

public class BarrelelPuzzle : MonoBehaviour
{
    [SerializeField]
    private GameObject collisionBarrier;
    [SerializeField]
    private SpriteRenderer barrelSprite;
    [SerializeField]
    private Sprite openedCage;
    private bool active = true;
    [SerializeField]
    private AudioSource waterRise;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Bullet"))
        {
            if (active == true)
            {
                active = false;
                collisionBarrier.SetActive(false);
                barrelSprite.color = new Color(255, 255, 255, 255);
                GetComponent<SpriteRenderer>().sprite = openedCage;
                waterRise.Play();
            }
        }
    }
}
