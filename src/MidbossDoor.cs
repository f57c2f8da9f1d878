/*
 * Door driven by a boss health slider. When the bar drops to zero or below, it plays the open
 * sound, counts the door once, slides up each frame and is destroyed two seconds later along with
 * the optional locked door. With isCrim set, exact readings of 50 and 0 also move it slowly and
 * schedule destruction after eight seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class MidbossDoor : MonoBehaviour
{
    public float speed = 20f;
    [SerializeField]
    private Slider healthbar;
    [SerializeField]
    private AudioSource dooropen;
    bool onetime;
    [SerializeField]
    private bool isCrim;
    [SerializeField]
    private GameObject lockedDoor;
    void Update()
    {
        
        if (healthbar.value <= 0f)
        {
            if (onetime == false)
            {
                onetime = true;
               GameManager.doorsOpentotal++;
               GameManager.doorsOpenPLevel++;
               dooropen.Play();
               Invoke("doorDestroy", 2f);
            }
            gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
            if (lockedDoor != null)
            {
                lockedDoor.transform.Translate(Vector3.up * speed * Time.deltaTime);
            }
        }
        // Exact equality: while the bar reads 50, this runs every frame and restarts the sound
        // each time.
        if (isCrim && healthbar.value == 50)
        {
            dooropen.Play();
            gameObject.transform.Translate(Vector3.up * 1 * Time.deltaTime);
            Invoke("doorDestroy", 8f);
        }
        if (isCrim && healthbar.value == 0)
        {
            speed = 10f;
            gameObject.transform.Translate(Vector3.up * 5 * Time.deltaTime);
            Invoke("doorDestroy", 8f);
        }

    }

    void doorDestroy()
    {
        Destroy(gameObject);
        if (lockedDoor != null)
        {
            Destroy(lockedDoor);
        }
    }
}
