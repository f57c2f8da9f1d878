/*
 * Door that opens on contact or on a kill count. Bumping it as player (unless RemedOnly) or
 * player2 (unless DeciroOnly) sets triggered, provided Eventopen is false. Update then slides the
 * door up and hides it two seconds later.
 */
using UnityEngine;

public class NormalDoor : MonoBehaviour
{
    public float speed = 10f;
    private bool triggered;
    public bool RemedOnly;
    public bool DeciroOnly;
    public bool Eventopen;
    [SerializeField]
    private bool enemyAmountDoor;
    [SerializeField]
    private int enemyamount;
    bool onetime;
    [SerializeField]
    private AudioSource doorOpen;
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "player")
        {
            if (RemedOnly == true)
            {
                print("nothing");
            }
            else
            {
                triggerDoor();
            }
        }
        if(collision.gameObject.name == "player2")
        {
            if (DeciroOnly == true)
            {
                print("nothing");
                // The return only skips the triggerDoor call below; the player branch above gets
                // the same effect with else.
                return;
            }
            triggerDoor();
        }
    }
    void triggerDoor()
    {
        if (Eventopen == false)
        {
            triggered = true;
        }
        else
        {
            Debug.Log("Do nothing lol");
        }
    }
    void Update()
    {
        if (triggered == true)
        {
            gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
            Invoke("doorstop", 2f);
            // Both opening paths share onetime, so the sound and door counters fire once whichever
            // path opens the door.
            if (onetime == false)
            {
                doormove();
                onetime = true;
                GameManager.doorsOpentotal++;
                GameManager.doorsOpenPLevel++;
            }
        }
        if (enemyAmountDoor)
        {
            // This moves the door only while the count equals enemyamount; once the count moves
            // past it, an already scheduled doorstop still hides the door.
            if (GameManager.enemiesKilledpLevel == enemyamount)
            {
                gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
                Invoke("doorstop", 2f);
                if (onetime == false)
                {
                    doormove();
                    onetime = true;
                    GameManager.doorsOpentotal++;
                    GameManager.doorsOpenPLevel++;
                }
            }
        }
    }
    /// <summary>
    /// This only plays the opening sound; the movement happens in Update.
    /// </summary>
    void doormove()
    {
        doorOpen.Play();
    }
    void doorstop()
    {
        gameObject.SetActive(false);
    }
}
