/*
 * Spawns BHBullet projectiles from its own position at a fixed interval and can spin so that
 * successive bullets fan out. Each bullet takes its speed, its lifetime and the spawner's current
 * rotation, which sets its direction of travel.
 */
using UnityEngine;

public class BHspawner : MonoBehaviour
{
    [Header("Bullet Attributes")]
    public GameObject bullet;
    public float bulletLife = 1f;
    public float speed = 1f;
    public float firingRate = 1f;
    public float easySpeed;
    public float normalSpeed;
    public float hardSpeed;
    public float berzerkSpeed;

    [Header("Spawner Attributes")]
    [SerializeField] private SpawnerType spawnerType;
    public float rotationSpeed = 1f;

    private float timer;
    public GameObject spawnedBullet;
    
    private enum SpawnerType{
        Straight, spin
    }




    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if(spawnerType == SpawnerType.spin){
            // Spin adds rotationSpeed degrees every frame, so the rate of turning depends on the
            // frame rate.
            transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z + rotationSpeed);
        }
        if(timer >= firingRate){
            Fire();
            // Resetting to zero rather than subtracting firingRate drops the overshoot, so each
            // interval lasts at least firingRate.
            timer = 0;
        }
        
    }
    

    private void Fire(){

        // With no prefab assigned, nothing is spawned, but the timer is still reset.
        if(bullet){
            // spawnedBullet holds only the newest bullet; Molcard1HardRotation rotates whichever
            // bullet it holds at that moment.
            spawnedBullet = Instantiate(bullet, transform.position, Quaternion.identity);
            spawnedBullet.GetComponent<BHBullet>().speed = speed;
            spawnedBullet.GetComponent<BHBullet>().bulletLife = bulletLife;
            // The rotation is copied after spawning with identity; BHBullet reads transform.right
            // every frame, so this sets its heading.
            spawnedBullet.transform.rotation = transform.rotation;
        }
    }

    
}
