using UnityEngine;

public class animationSpeedChange : MonoBehaviour
{
    private Animator anim;
    public string animName;
    public float easySpeed;
    public float normalSpeed;
    public float hardSpeed;
    public float berzerkSpeed;
    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        
        if(GameManager.difficulty == 1){anim.speed = easySpeed;}
        else if(GameManager.difficulty == 2){anim.speed = normalSpeed;}
        else if(GameManager.difficulty == 3){anim.speed = hardSpeed;}
        else if(GameManager.difficulty == 4){anim.speed = berzerkSpeed;}
        else {anim.speed = normalSpeed;}
    }
    public void deleteAnimation(){Destroy(this.gameObject);} //Function to delete the animation from the game
    // Update is called once per frame
    void Update()
    {
        
    }
}
