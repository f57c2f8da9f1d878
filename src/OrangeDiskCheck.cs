using UnityEngine;

public class OrangeDiskCheck : MonoBehaviour
{
    ItemManager itemManager;
    [SerializeField]
    private GameObject hologramDoor;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named ItemManager.
        itemManager = GameObject.Find("ItemManager").GetComponent<ItemManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // The disk is consumed when used, so one disk removes one hologram door.
            if (itemManager.orangeDisk == true)
            {
                itemManager.orangeDisk = false;
                hologramDoor.SetActive(false);
            }
        }
    }
}
