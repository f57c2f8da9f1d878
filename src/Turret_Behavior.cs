/*
 * Fires a projectile and a muzzle flash from gunPos every half second from the first frame on,
 * regardless of where the player is. It loses health through TakeDamage, spawning an explosion and
 * removing itself 0.1 s after health reaches zero. turnLeft mirrors it once in Start by rotating
 * 180 degrees about y, which also turns gunPos's rotation used for projectiles.
 */
using UnityEngine;

public class Turret_Behavior : MonoBehaviour
{
    [SerializeField]
    private GameObject projectile;

    public int health;
    public float distance;

    private ScoreManager scoreManage;

    [SerializeField]
    private Transform gunPos;

    [SerializeField]
    private GameObject explosionEffect, gunFlash;
   public bool turnLeft;
    private float timer;
    [SerializeField]
    private AudioSource shooting;
    private void Awake() {
        scoreManage = GameObject.Find("ScoreManager").GetComponent<ScoreManager>();

    }
    void Start()
    {
        if (turnLeft) {
            transform.Rotate(0, 180, 0);
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer > .5f) {
            // Resetting to 0 drops the leftover frame time, so shots come slightly more than 0.5 s
            // apart.
            timer = 0;
            Shooting();
        }
    }

    /// <summary>
    /// Each hit scores 3 when a ScoreManager was found in Awake.
    /// </summary>
    public void TakeDamage(int damage) {
        health -= damage;
        if (scoreManage != null) {
            scoreManage.UpdateScore(3);
        }
        if (health <= 0) {
            Instantiate(explosionEffect, transform.position, Quaternion.identity);
            Invoke("destroyTurret", .1f);
        }
    }

    private void destroyTurret() {
        Destroy(gameObject);
    }


    void Shooting() {
        Instantiate(projectile, gunPos.position, gunPos.rotation);
        Instantiate(gunFlash, gunPos.position, Quaternion.identity);
        shooting.Play();
        
    }


}
