/*
 * Pickup shared by several item kinds. Awake caches the item, score and audio managers and the
 * player's Movement by exact object name. On contact with a "Player" collider the serialized
 * itemID picks the effect, a sound plays, and the pickup removes itself. IDs 1–3, 7 and 8 set
 * flags on ItemManager; 4, 5 and 6 add pointScore and then raise the point bonus, the player's
 * power or the lives.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class GenericItemManager : MonoBehaviour
{
    //this script manages most of the items. It takes the gameobject parent and sets it's sprite to 0
    //it also does a method of what should happen when the player touches it.

    //assigns other scripts
    private ItemManager script;
    private AudioManager audioManage;

    //Item ID
    [SerializeField] private int itemID;
    [SerializeField] private SpriteRenderer sprite;
    [SerializeField] private AudioSource Collect;
    private ScoreManager scoreManage;

    [SerializeField] private int pointScore = 100;
    [SerializeField] private float powerGive; 
    private Movement player;

    //find components
    void Awake()
    {
        // Replaces any Inspector value with the first SpriteRenderer on this object or its
        // children.
        sprite = GetComponentInChildren<SpriteRenderer>(); 
        // GameObject.Find returns null when no object has that exact name, and GetComponent would
        // then throw, so each named object must be in the scene.
        script = GameObject.Find("ItemManager").GetComponent<ItemManager>();
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();
        audioManage = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        player = GameObject.Find("player").GetComponent<Movement>();
    }

    //This is the method of what should happen when the player touches the item
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            if (itemID == 1)
            {
                script.Plasma = true;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }

            if(itemID == 2)
            {
                script.Lever = true;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }
            if(itemID == 3)
            {
                script.Hammer = true;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }
            if(itemID == 4)
            {
                scoreManage.UpdateScore(pointScore);
                GameManager.pointBonus += 1;
                // Makes the sprite fully transparent; Destroy below only removes the object at the
                // end of the frame.
                sprite.color = new Color(0, 0, 0, 0);
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }
            if (itemID == 5)
            {
                scoreManage.UpdateScore(pointScore);
                // Adds the serialized powerGive to the player's power; the default of 0 adds
                // nothing.
                player.power += powerGive;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }
            if (itemID == 6)
            {
                scoreManage.UpdateScore(pointScore);
                GameManager.Lives += 1;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }
            if (itemID == 7)
            {
                script.orangeDisk = true;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }    
            if (itemID == 8)
            {
                script.tnt = true;
                audioManage.playSound = 2;
                audioManage.PlaySFX();
            }
            // Runs for any Player contact, so an itemID outside 1–8 plays no sound but is still
            // removed.
            destroyObject();
            
        }
    }
    //destroys the item
    void destroyObject()
    {
        Destroy(gameObject);
    }
}
