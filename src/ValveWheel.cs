/*
 * When the player touches the wheel, it plays the spin sound and switches the barrier off; each
 * entry replays the sound.
 */
using UnityEngine;

public class ValveWheel : MonoBehaviour
{
    [SerializeField] private GameObject barrier;
    [SerializeField] private AudioSource spin;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            spin.Play();
            barrier.SetActive(false);
        }
    }
}
