using UnityEngine;

public class ER12_Behavior : MonoBehaviour
{
    private Animator er12Animator;
    [SerializeField] private GameObject clawHitbox;
    [SerializeField] private GameObject shootPoints;
    void Start()
    {
        er12Animator = GetComponent<Animator>();
        idleAnim();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //these spookily look like coroutines and i didnt notice until its too late and I'm too lazy at this point to redo it
    void idleAnim(){//plays idle animation and calls attack animation
        er12Animator.SetBool("attack", false);
        er12Animator.SetBool("tail", false);
        Invoke("attackAnim", 2f);
        disableShootPoints();
    }
    void attackAnim(){//plays attack animation and call tail animation

        er12Animator.SetBool("attack", true);
        Invoke("tailAnim",3f);
    }
    void tailAnim(){//plays tail animation and calls back idle animation

        er12Animator.SetBool("attack", false);
        er12Animator.SetBool("tail", true);
        enableShootPoints();
        clawHitbox.SetActive(false);
        Invoke("idleAnim", 3f);
    }
    public void enableClawHitbox(){
        clawHitbox.SetActive(true);
    }
    public void enableShootPoints(){
        shootPoints.SetActive(true);
    }
    public void disableShootPoints(){
        shootPoints.SetActive(false);
    }
}
