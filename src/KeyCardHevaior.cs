/*
 * Key pickup: when the player touches it, sets the ItemManager key flag for its type, plays sound
 * effect 1 through the AudioManager and destroys itself.
 */
using UnityEngine;

public class KeyCardHevaior : MonoBehaviour
{
    public int type = 1;
    public ItemManager itemManager;

    AudioManager sound;

    private void Awake()
    {
        sound = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // Type 1 is red, 2 blue, 3 green and 5 secret; any other type grants no key but still
            // plays the sound and disappears.
            if (type == 1)
            {
                itemManager.Redkey = true;
            }
            if (type == 2)
            {
                itemManager.bluekey = true;
            }
            if (type == 3)
            {
                itemManager.greenkey = true;
            }
            if (type == 5)
            {
                itemManager.Secretkey = true;
            }
            sound.playSound = 1;
            sound.PlaySFX();
            Destroy(gameObject);
        }
    }
}
