/*
 * Starts a boss encounter when the player enters this trigger. Start hides the boss texts; on
 * entry the boss UI, lives text, target text and health slider are shown, and the trigger destroys
 * itself so it fires once.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossTrigger : MonoBehaviour
{
    [SerializeField]
    private GameObject bossLivesTEXT;
    [SerializeField]
    private Slider bossHealth;
    [SerializeField]
    private GameObject targetText;
    [SerializeField]
    private GameObject bossUi;

    Crim_Midboss crimBoss;
    EnemyHealth enemyHealth;
    public string bossName;
    public int bossType = 1;

    private void Start()
    {
        // Only boss type 1 looks up the object named CRIMBOSS; other types leave crimBoss null and
        // never touch it.
        if (bossType == 1)
        {
            crimBoss = GameObject.Find("CRIMBOSS").GetComponent<Crim_Midboss>();
        }
        targetText.SetActive(false);
        bossLivesTEXT.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.CompareTag("Player"))
        {
            if (bossType == 1) crimBoss.bossOn = true;
            bossUi.SetActive(true);
            bossLivesTEXT.SetActive(true);
            targetText.SetActive(true);
            bossHealth.gameObject.SetActive(true);
            Destroy(gameObject);
        }
    }
}
