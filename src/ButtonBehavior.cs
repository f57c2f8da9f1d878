/*
 * Button that opens a door when pressed by the player or shot. A Player or Bullet entering swaps
 * to the pressed sprite and sets triggered. FixedUpdate then schedules the door's movement and
 * hiding and bumps the door counters once. Any other collider entering restores the unpressed
 * sprite and re-shows the door.
 */
using UnityEngine;

public class ButtonBehavior : MonoBehaviour
{
    public float speed = 10f;
    [SerializeField]
    private Sprite b1;
    [SerializeField]
    private Sprite b2;
    public int health = 1;
    public GameObject door;
    public bool triggered;
    bool onetime;
    public int type = 1;
    [SerializeField]
    private AudioSource buttonpressed;
    [SerializeField]
    private AudioSource dooropen;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Bullet"))
        {
            // Sounds play only on the first press; the door sound starts one second later.
            if(triggered == false)
            {
                buttonpressed.Play();
                dooropen.PlayDelayed(1f);
            }
            GetComponent<SpriteRenderer>().sprite = b2;
            triggered = true;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = b1;
            door.SetActive(true);
        }
    }

    private void Update()
    {
       
    }

    void FixedUpdate()
    {
        if (triggered == true)
        {
            // These are scheduled again on every physics step while triggered, so doormove keeps
            // nudging the door up until doorstop hides it.
            Invoke("doormove", 1f);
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
        door.transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
    void doorstop()
    {
        door.SetActive(false);
        door.SetActive(false);
    }
}
