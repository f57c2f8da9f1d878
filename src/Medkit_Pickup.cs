using UnityEngine;

public class Medkit_Pickup : MonoBehaviour
{
    // this script gives the player health based off each level


    //find the audiomanger for sound manager
    private AudioManager audioManage;
    [SerializeField] private int healthearned = 10;

    //assing the sound 
    private void Awake()
    {
        audioManage = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    //when the player tags with this script
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // At 100 health or more the medkit is ignored and stays in the level. Below that it
            // adds healthearned with no cap, so 95 plus 10 gives 105.
            if (GameManager.Health >= 100)
            {
                print("noting");
                return;
            }
            audioManage.playSound = 3;
            audioManage.PlaySFX();
            GameManager.Health += healthearned;
            DestroyItem();
        }
    }

    //delete item after being picked up
    private void DestroyItem()
    {
        Destroy(gameObject);
    }
    

}
