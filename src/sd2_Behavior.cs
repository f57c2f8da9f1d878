/*
 * Controls a mini-boss that plays its intro animation once TriggerBossAnim.activate becomes true.
 * enablePattern lowers the shield and starts a loop that turns on one random attack for 2 s, then
 * pauses 2 s before picking again. Once EnemyHealth reaches zero, Update turns both attacks off,
 * raises the shield and sets the end animation on every frame.
 */
using UnityEngine;

public class sd2_Behavior : MonoBehaviour
{
    Animator animator;
    [SerializeField] TriggerBossAnim trigger;
    bool oneTime;

    int rngGen;
    [SerializeField] private GameObject attack1;
    [SerializeField] private GameObject attack2;
    [SerializeField] private GameObject shield;
    private EnemyHealth healthBar;

    void Awake()
    {
        animator = GetComponent<Animator>();
         healthBar = GetComponent<EnemyHealth>();
    }
    void Start()
    {
        
    }

    void Update()
    {
        // oneTime limits the intro animation to the first frame that activate is true.
        if (trigger.activate && !oneTime){
            oneTime = true;
           animator.SetBool("intro",true);
        }
        if(healthBar.health <= 0){
            attack1.SetActive(false);
            attack2.SetActive(false);
            shield.SetActive(true);
            animator.SetBool("end",true);
        }
    }
    public void enablePattern(){
        shield.SetActive(false);
        animator.SetBool("activate",true);
        attackPattern();
    }
    private void attackPattern(){
        // Gives 1 or 2, since the integer maximum is excluded.
        rngGen =Random.Range(1,3);
        if(rngGen==1){
        attack1.SetActive(true);
        Invoke("stopAttack",2f);
        }
        else{
        attack2.SetActive(true);
        Invoke("stopAttack",2f);
        }
    }
    private void stopAttack(){
        attack1.SetActive(false);
        attack2.SetActive(false);
        // The loop keeps rescheduling itself, so after death only the checks in Update keep the
        // attacks switched off.
        Invoke("attackPattern",2f);
    }
}
