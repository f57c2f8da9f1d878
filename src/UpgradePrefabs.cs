using UnityEngine;

/// <summary>
/// Holds shared bullet prefab references assigned in the Inspector so other scripts can get them
/// from one object. Start and Update are empty.
/// </summary>
public class UpgradePrefabs : MonoBehaviour
{
    //This script holds the different upgraded bullets on one script
    //allows other scripts to access it easily

    public GameObject laser1Prefab;
    public GameObject laser1PrefabUp;
    public GameObject laser1DownPrefab;
    public GameObject laser1UpdownPrefab;
    public GameObject laser1downdownPrefab;
    public GameObject laser1leftdownPrefab;
    public GameObject laser1leftupPrefab;
    public AudioClip laserShot;
    public GameObject laserShotMuzzleFlash;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
