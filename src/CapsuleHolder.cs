using UnityEngine;

public class CapsuleHolder : MonoBehaviour
{
    [SerializeField] private GameObject glassHolder;
    public bool touched;
    public int btnActivated;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The glass is hidden once two WireBehavior buttons have each added one to btnActivated.
        if(btnActivated == 2)
        {
            glassHolder.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // A WireBehavior consumes this flag when it counts a button.
            touched = true;
        }
    }
}
