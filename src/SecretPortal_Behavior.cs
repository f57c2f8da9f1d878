/*
 * Secret pickup: on player entry it increments the per-level and total secret counters and plays
 * sound effect 5 if an AudioManager was found. It then destroys itself, so each secret counts
 * once.
 */
using UnityEngine;

public class SecretPortal_Behavior : MonoBehaviour
{
    AudioManager sound;
    private void Awake()
    {
        sound = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            GameManager.secretsPLevel++;
            GameManager.secretsTotal++;
            if (sound != null)
            {
                sound.playSound = 5;
                sound.PlaySFX();
            }
            Destroy(gameObject);
        }
    }
}
