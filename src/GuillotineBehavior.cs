/*
 * A bullet entering the guillotine's trigger sets it off. From then on, each frame keeps the close
 * animation on, moves the door upward and schedules its hiding two seconds out, while the door
 * counters rise once.
 */
using UnityEngine;

public class GuillotineBehavior : MonoBehaviour
{
    public GameObject door;
    public float speed = 50000;
    bool triggered;
    Animator guiloAnim;
    bool onetime;
    private void Awake()
    {
        guiloAnim = GetComponent<Animator>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Bullet"))
        {
            triggered = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered == true)
        {
            guiloAnim.SetBool("closeBool", true);
            doormove();
            Invoke("doorstop", 2f);
            if (onetime == false)
            {
                onetime = true;
                GameManager.doorsOpenPLevel++;
                GameManager.doorsOpentotal++;
            }
        }
    }

    void doormove()
    {
        // At the default speed of 50000, the door moves 50000 × deltaTime units per frame, about
        // 833 at 60 frames per second.
        door.transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
    void doorstop()
    {
        door.SetActive(false);
    }
}
