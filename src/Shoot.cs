/*
 * When Attack is pressed and the game is not paused, frozen or out of lives, spawns the bullet for
 * the held direction at firePoint, plays its sound and shows an optional muzzle flash. upgradeGet
 * replaces the bullet set, shot clip and flash with the laser versions, and Start applies it when
 * GameManager.upgrade is 1.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    //Deciro's gun: the bullets in Bullet.bulletDir order (forward, up, down, up right, down right, up left, down left)
    public Transform firePoint;
    public GameObject[] bullets = new GameObject[7];
    public UpgradePrefabs upgradePrefabs;
    [SerializeField] private AudioSource shotSound;
    [SerializeField] private GameObject muzzleFlash;
    private PlayerControls controls;

    private void OnEnable()
    {
        controls.Enable();
    }
    private void OnDisable()
    {
        controls.Disable();
    }
    private void Awake()
    {
        controls = new PlayerControls();
    }

    void Start()
    {
        if (GameManager.upgrade == 1)
        {
            upgradeGet();
        }
    }

    void Update()
    {
        if (controls.Gameplay.Attack.WasPressedThisFrame())
        {
            if (PauseUi.gameIsPaused || DialogueTrigger.gameIsFrozen || GameManager.Lives <= -1)
            {
                print("nothing");
            }
            else { shoot(); }
        }
    }

    void shoot()
    {
        bool up = Input.GetKey(KeyCode.UpArrow) || controls.Moving.Up.IsPressed();
        bool down = Input.GetKey(KeyCode.DownArrow) || controls.Moving.Down.IsPressed();
        bool right = Input.GetKey(KeyCode.RightArrow) || controls.Moving.Right.IsPressed();
        bool left = Input.GetKey(KeyCode.LeftArrow) || controls.Moving.Left.IsPressed();
        // The vertical keys decide the direction, and left or right only pick a diagonal. Up with
        // right gives 4, so bullets[3]; up with both sides also gives 4, since right is checked
        // first. Up with down gives 2, and no vertical key gives 1 whatever side is held.
        int bulletDir = 1;
        if (up)
        {
            bulletDir = right ? 4 : left ? 6 : 2;
        }
        else if (down)
        {
            bulletDir = right ? 5 : left ? 7 : 3;
        }
        // bulletDir runs from 1 to 7, so the array needs seven entries.
        Instantiate(bullets[bulletDir - 1], firePoint.position, firePoint.rotation);
        shotSound.Play();
        if (muzzleFlash != null)
        {
            Instantiate(muzzleFlash, firePoint.position, firePoint.rotation);
        }
    }

    public void upgradeGet()
    {
        // This order must match bulletDir, with index 0 firing forward and index 6 firing down
        // left.
        bullets = new GameObject[] { upgradePrefabs.laser1Prefab, upgradePrefabs.laser1PrefabUp, upgradePrefabs.laser1DownPrefab, upgradePrefabs.laser1UpdownPrefab,
            upgradePrefabs.laser1downdownPrefab, upgradePrefabs.laser1leftupPrefab, upgradePrefabs.laser1leftdownPrefab };
        shotSound.clip = upgradePrefabs.laserShot;
        muzzleFlash = upgradePrefabs.laserShotMuzzleFlash;
    }
}
