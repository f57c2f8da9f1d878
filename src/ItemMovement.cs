using UnityEngine;

public class ItemMovement : MonoBehaviour
{
    //This scripts controls the Item Drop movement of each item.
    //the items move at random and are randomized with different speed levels.
    [SerializeField] private float speed = 20f;
    private int rngGen;
    private int speedGen;
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        // The integer Range excludes its max, so rngGen is 0 to 8 and speed is 14 to 24. When
        // rngGen is 0, no branch matches and this script never moves the item.
        rngGen = Random.Range(0, 9);
        speedGen = Random.Range(14, 25);
        speed = speedGen;
    }

    // Update is called once per frame
    void Update()
    {
        //there are different variations of how the items move
        if (rngGen == 1)
        {
            // transform.right and transform.up follow the object's rotation, so a rotated item
            // drifts along its own axes.
            rb.velocity = transform.right * speed;
        }
        else if (rngGen == 2)
        {
            rb.velocity = transform.up * -speed;
        }
        else if (rngGen == 3)
        {
            rb.velocity = transform.up * speed;
        }
        else if (rngGen == 4)
        {
            rb.velocity = transform.up * speed;
            rb.velocity = transform.up * -speed;
        }
        else if (rngGen == 5)
        {
            rb.velocity = transform.right * speed;
            rb.velocity = transform.up * speed;
        }
        else if (rngGen == 6)
        {
            rb.velocity = transform.right * -speed;
            rb.velocity = transform.up * -speed;
        }
        else if (rngGen >= 7)
        {
            rb.velocity = transform.right * -speed;
            rb.velocity = transform.up * speed;
        }
            // changeSpeed sets speed to 0 about 2 seconds in. After that every branch assigns a
            // zero velocity, so the item stops.
            Invoke("changeSpeed", 2);
    }

    //after a delay it will set the speed to 0, making them stop where they were at.
    void changeSpeed()
    {
        speed = 0; 
    }
}
