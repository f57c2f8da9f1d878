/*
 * Opens a door when an object tagged Billy enters the trigger. The Billy object is destroyed, the
 * door slides upward every frame and is hidden after two seconds, and the sounds and shared door
 * counters fire once.
 */
using UnityEngine;

public class Billy_Exit_Behavior : MonoBehaviour
{
    [SerializeField]
    private GameObject door;
    public bool triggered;
    public float speed = 7f;
    bool onetime;
    [SerializeField]
    private AudioSource billySound;
    [SerializeField]
    private AudioSource doorOpen;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered == true)
        {
            door.transform.Translate(Vector3.up * speed * Time.deltaTime);
            // This is rescheduled every frame while triggered, so the first scheduled call hides
            // the door about two seconds after the trigger.
            Invoke("doorstop", 2f);
            // onetime limits the sounds and counter increments to the first triggered frame.
            if (onetime == false)
            {
                billySound.Play();
                doorOpen.Play();
                onetime = true;
                GameManager.doorsOpentotal++;
                GameManager.doorsOpenPLevel++;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Billy")
        {
            triggered = true;
            Destroy(collision.gameObject);
        }
    }
    void doorstop()
    {
        door.SetActive(false);
    }
}
