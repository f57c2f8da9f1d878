using UnityEngine;

public class Crim_projectiles : MonoBehaviour
{
    public GreenProjectiles bullet;
    private Vector2 direction;
    private float timer;
    public float timerEnd = 2f;

    // Update is called once per frame
    void Update()
    {
        direction = (transform.localRotation * Vector2.right).normalized;
        timer += Time.deltaTime;

        if(timer > timerEnd){
            timer = 0;
            shoot();
        }
    }
    public void shoot(){
        var projectile = Instantiate(bullet.gameObject, transform.position, Quaternion.identity);//I had to make this a gameobject instead of an object so the compiler wouldn't buffer
        projectile.GetComponent<GreenProjectiles>().direction = direction;
    }
}
