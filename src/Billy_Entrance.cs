using UnityEngine;

public class Billy_Entrance : MonoBehaviour
{
    [SerializeField]
    private GameObject billyPrefab;
    public bool turnOffMachine;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && turnOffMachine == false)
        {
            Instantiate(billyPrefab, transform.position, Quaternion.identity);
            // turnOffMachine is set only 0.7 seconds later, so every player entry before then
            // spawns another prefab.
            Invoke("disableThing", .7f);
        }
    }
    void disableThing()
    {
        turnOffMachine = true;
    }
}
