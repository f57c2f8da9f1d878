/*
 * One-shot explosive. When the player enters while ItemManager's tnt flag is set, it uses up the
 * flag, shows the TNT decoration and plays the sound. One second later it hides the decoration and
 * craterThing and shows the explosion effect.
 */
using UnityEngine;

public class TntTrigger : MonoBehaviour
{
    private ItemManager itemManager;
    [SerializeField] private GameObject craterThing;
    [SerializeField] private GameObject explosionEffect;
    [SerializeField] private GameObject tntDeco;
    [SerializeField] private AudioSource tntSound;

    // Start is called before the first frame update
    void Start()
    {
        itemManager = GameObject.Find("ItemManager").GetComponent<ItemManager>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && itemManager.tnt == true)
        {
            // Clearing the flag first stops another entry from setting it off until tnt is set
            // true again.
            itemManager.tnt = false;
            tntDeco.SetActive(true);
            tntSound.Play();
            Invoke("Explosion", 1);
        }
    }

    private void Explosion()
    {
        tntDeco.SetActive(false);
        craterThing.SetActive(false);
        explosionEffect.SetActive(true);
    }
}
