/*
 * Boss trigger using TextMeshPro labels: hides the lives and target text at Start, then on player
 * entry enables them, shows the health slider, activates the optional lock door and destroys
 * itself.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class BossTrigger2 : MonoBehaviour
{
    [SerializeField]
    private TMP_Text bossLivesTEXT;
    [SerializeField]
    private Slider bossHealth;
    [SerializeField]
    private TMP_Text targetText;
    public GameObject lockDoor;

    private void Start()
    {
        targetText.enabled = false;
        bossLivesTEXT.enabled = false;
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            bossLivesTEXT.enabled = true;
            targetText.enabled = true;
            bossHealth.gameObject.SetActive(true);
            // lockDoor may be left unassigned, and this check skips it then.
            if (lockDoor != null)
            {
                lockDoor.SetActive(true);
            }
            Destroy(gameObject);
        }
    }
}
