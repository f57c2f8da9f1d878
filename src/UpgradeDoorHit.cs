/*
 * Breakable door that only lasers can damage. Each object named Laser1(Clone) or Laser12(Clone) to
 * Laser17(Clone) that enters takes one point of health and plays a hit sound. When health drops
 * below 0, the door spawns the break particles and destroys itself.
 */
using UnityEngine;

public class UpgradeDoorHit : MonoBehaviour
{
    public int health;
    [SerializeField] private AudioSource hitSound;
    [SerializeField] private GameObject particleBreak;
    private string[] projectileTypesallowed = new string[] { "Laser1(Clone)", "Laser12(Clone)", "Laser13(Clone)", "Laser14(Clone)", "Laser15(Clone)", "Laser16(Clone)", "Laser17(Clone)" };


    // Start is called before the first frame update
    void Start()
    {
        
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Unity names instantiated copies with a (Clone) suffix, so only spawned instances of
        // these prefabs match.
        if (collision.gameObject.name == "Laser1(Clone)"|| collision.gameObject.name == "Laser12(Clone)" || collision.gameObject.name == "Laser13(Clone)" || collision.gameObject.name == "Laser14(Clone)" || collision.gameObject.name == "Laser15(Clone)" || collision.gameObject.name == "Laser16(Clone)" || collision.gameObject.name == "Laser17(Clone)")
        {
            health--;
            hitSound.Play();
            // The check is below 0, not at 0: a health of 3 breaks on the fourth hit.
            if (health < 0)
            {
                Instantiate(particleBreak, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }
        }
    }
}
