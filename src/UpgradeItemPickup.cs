using UnityEngine;

public class UpgradeItemPickup : MonoBehaviour
{
    public int upgradeId = 1;
    public Shoot shootingScript;
    private AudioManager audioManager;

    // Start is called before the first frame update
    void Start()
    {
        // The scene needs an object named "AudioManager".
        audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // The global upgrade id is set before upgradeGet is called.
            GameManager.upgrade = upgradeId;
            shootingScript.upgradeGet();
            audioManager.playSound = 1;
            audioManager.PlaySFX();
            // Destroyed on pickup, so each item grants its upgradeId once.
            Destroy(gameObject);
        }
    }
}
