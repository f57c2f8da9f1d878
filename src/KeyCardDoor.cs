/*
 * Door that opens when a player character bumps it while holding the matching key. A collision
 * with an object named player or player2 sets triggered from the key flag that doorColor picks.
 * FixedUpdate then moves the door upward and schedules it to be hidden two seconds later.
 */
using UnityEngine;

public class KeyCardDoor : MonoBehaviour
{
    public ItemManager script;
    public GameObject door;
    public float speed = 10f;
    private bool triggered;
    [SerializeField]
    private int doorColor = 1;
    bool onetime;
    private void Awake()
    {
        // Overwrites any inspector value with the ItemManager object found by name.
        script = GameObject.Find("ItemManager").GetComponent<ItemManager>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.name == "player" || collision.gameObject.name == "player2")
        {    
            // doorColor 1 needs Redkey, 2 Secretkey, 3 greenkey and 4 bluekey; other values leave
            // triggered unchanged.
            if (doorColor == 1)
            {
                if (script.Redkey)
                {
                    triggered = true;
                }
                else
                {
                    // A bump without the key clears triggered, but a hide already scheduled by
                    // FixedUpdate still runs.
                    triggered = false;
                }
            }
            if (doorColor == 2)
            {
                if (script.Secretkey)
                {
                    triggered = true;
                }
                else
                {
                    triggered = false;
                }
            }
            if (doorColor == 3)
            {
                if (script.greenkey)
                {
                    triggered = true;
                }
                else
                {
                    triggered = false;
                }
            }
            if (doorColor == 4)
            {
                if (script.bluekey)
                {
                    triggered = true;
                }
                else
                {
                    triggered = false;
                }
            }
        }
    }

    private void FixedUpdate()
    {
        if (triggered == true)
        {
            doormove();
            Invoke("doorstop", 2f);
            if (onetime == false)
            {
                onetime = true;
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
    }
}
