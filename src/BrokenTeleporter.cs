/*
 * Teleporter that becomes usable once the player has brought three items. Each player entry copies
 * the ItemManager's Plasma, Hammer and Lever flags into local checks and shows the matching placed
 * parts. Update turns on canTeleport and spawns a one-time effect when all three are set. After
 * that, an entry moves the player to one of three destinations chosen from the shared kill
 * counters.
 */
using UnityEngine;

public class BrokenTeleporter : MonoBehaviour
{
    public ItemManager items;
    [SerializeField]
    private GameObject plasmaPos;
    [SerializeField]
    private GameObject leverPos;
    [SerializeField]
    private int steps;
    [SerializeField]
    private bool hammerCheck;
    [SerializeField]
    private bool plasmaCheck;
    [SerializeField]
    private bool leverCheck;
    [SerializeField]
    private bool canTeleport;
    GameObject player;
    public GameObject destination1;
    public GameObject destination2;
    public GameObject destination3;
    [SerializeField]
    private GameObject effect;
    [SerializeField]
    private AudioSource effectSound;
    private bool effectRepeat;
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // The checks never reset, so this stays satisfied, and effectRepeat limits the effect and
        // sound to one time.
        if (hammerCheck == true && plasmaCheck == true && leverCheck == true)
        {
            canTeleport = true;
            if (effectRepeat == false)
            {
                Instantiate(effect, transform.position, Quaternion.identity);
                effectSound.Play();
                effectRepeat = true;
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            if (items.Plasma)
            {
                plasmaCheck = true;
                plasmaPos.SetActive(true);
            }
            if (items.Hammer)
            {
                hammerCheck = true;
            }
            if (items.Lever)
            {
                leverCheck = true;
                leverPos.SetActive(true);
            }
            // canTeleport is set only in Update, so the entry that supplies the last item does not
            // teleport unless canTeleport was already true.
            if (canTeleport)
            {
                if (GameManager.enemiesKilledpLevel == 8)
                {
                    player.transform.position = new Vector2(destination1.transform.position.x, destination1.transform.position.y);
                }
                else
                {
                    player.transform.position = new Vector2(destination2.transform.position.x, destination2.transform.position.y);
                }
                // This runs after the first choice and overrides it: with 8 kills this level and 7
                // in total, the player ends at destination3.
                if (GameManager.totalEnemiesKilled == 7)
                {
                    player.transform.position = new Vector2(destination3.transform.position.x, destination3.transform.position.y);
                }
            }
        }
    }
}
