/*
 * Healing station: while the player stands in it with health at 99 or below, each stay callback
 * moves one point from the station's pool to GameManager.Health. Leaving the trigger stops the
 * sounds and turns the station off for good.
 */
using UnityEngine;

public class Medstation_Behavior : MonoBehaviour
{
    public int healthLeft = 60;
    bool turnOff;
    [SerializeField]
    private AudioSource playSound;
    [SerializeField]
    private AudioSource machineDisable;
    private void Start()
    {
        // Difficulty shrinks the pool: 60 normally, 40 on difficulty 3 and 30 on difficulty 4.
        if (GameManager.difficulty == 3)
        {
            healthLeft -= 20;
        }
        else if (GameManager.difficulty == 4)
        {
            healthLeft -= 30;
        }
    }
    void Update()
    {
        
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            machineDisable.Stop();
            playSound.Stop();
            turnOff = true;
        }
    }
    void OnTriggerStay2D(Collider2D collision)
    {
        // Health stops rising at 100, since 99 is the last value that passes this check.
        if (collision.CompareTag("Player") && GameManager.Health <=99 && !turnOff)
        {
            if (healthLeft == 0)
            {
                playSound.Stop();
                print("no health points left");
                return;
            }
            GameManager.Health++;
            healthLeft -= 1;
            if (!playSound.isPlaying) playSound.Play();
        }
    }

    void stopSound()
    {
        machineDisable.Stop();
    }
}
