using UnityEngine;

public class EnemyLaser : MonoBehaviour
{
    public float speed = 20f;
    private GameObject player;
    public Rigidbody2D rb;
    public bool berzerkCheck;
    [SerializeField] private float rotationAngle;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        player = GameObject.FindGameObjectWithTag("Player");
        Vector3 direction = player.transform.position - transform.position;

        //while difficulty is hard or lower, it will move based off .x
        if(GameManager.difficulty <= 3)
        {
            rb.velocity = new Vector2(direction.x, 0).normalized * speed;
        }
        else
        {
            //while just berkserk, it will also take .y
            rb.velocity = new Vector2(direction.x, direction.y).normalized * speed;
        }
        // The rotation is a fixed Inspector angle and doesn't depend on the velocity chosen above.
        transform.eulerAngles = new Vector3(0, 0, rotationAngle);
         //to get the 8 angle types
    }

    private void Update()
    {
        
    }
}
