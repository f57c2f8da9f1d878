using UnityEngine;

public class GreenProjectiles : MonoBehaviour
{
    public Vector2 direction = new Vector2(1, 0);
    public float speed = 20f;
    public Rigidbody2D rb;
    private float timer;
    public int rotation;

    //used for Crim Midboss projectiles 
    private void Start()
    {
        rb.velocity = direction * speed;
        if(rotation == 1){ //rotate so it lies horizontally
            transform.eulerAngles = new Vector3(0,0,90);
        }
    }
    // Update is called once per frame
    private void Update()
    {
        timer += Time.deltaTime;
        if(timer > 1f){//Delete after time i dont know why but i cant beleive it works
            Destroy(this.gameObject);
        }
    }
}
