using UnityEngine;

public class MilleniumGlass_Behavior : MonoBehaviour
{

    public ItemManager itemManager;
    private AudioManager sound;

    //these are the paths and colision boxes for the shortcuts for the final boss level
    [SerializeField] private GameObject pathsObj;
    [SerializeField] private GameObject colisionBoxes;

    //find sound script
    private void Awake()
    {
        sound = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }
    //when the player hits the play the item script turns active and so does the colision boxes and path scripts as well as sounds
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Only the Player tag triggers this. It sets MilleniumEye on the assigned ItemManager,
        // shows the shortcut paths, hides the blocking collision boxes, plays sound 4, and removes
        // the glass.
        if(col.CompareTag("Player"))
        {
            itemManager.MilleniumEye = true;
            pathsObj.SetActive(true);
            colisionBoxes.SetActive(false);
            sound.playSound = 4;
            sound.PlaySFX();
            destroyObject();
        }
    }

    //destroys the item object
    void destroyObject()
    {
        Destroy(gameObject);
    }
}
