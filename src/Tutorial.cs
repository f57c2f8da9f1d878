/*
 * Scripted tutorial. A chain of Invoke calls steps through dialog boxes on timers, and trigger
 * zones using TutorialTrogger call dialog4, dialog5 and removeBars to start later stages. Each
 * step hides the previous box, shows the next one and schedules the step after it. Some steps
 * switch off a forcefield to open the way forward.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    [SerializeField] private GameObject dialogBox1;
    [SerializeField] private GameObject dialogBox2;
    [SerializeField] private GameObject dialogBox3;
    [SerializeField] private GameObject dialogBox4;
    [SerializeField] private GameObject forcefield1;
    [SerializeField] private GameObject dialogBox5;
    [SerializeField] private GameObject forcefield2;
    [SerializeField] private GameObject dialogBox6;
    [SerializeField] private GameObject forcefield3;
    [SerializeField] private GameObject dialogBox7;
    [SerializeField] private GameObject dialogBox8;
    [SerializeField] private GameObject dialogBox9;
    [SerializeField] private GameObject dialogBox10;
    [SerializeField] private GameObject dialogBox11;
    [SerializeField] private GameObject dialogBox12;
    [SerializeField] private GameObject forcefield4;

    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // Timeline from Start: dialog1 at 2 seconds, dialog2 at 7, dialog3 at 11 and
        // removeForcefield1 at 13.
        Invoke("dialog1",2);
    }

    public void dialog1()
    {
        dialogBox1.SetActive(false);
        dialogBox2.SetActive(true);
        Invoke("dialog2", 5);
    }
    public void dialog2()
    {
        dialogBox2.SetActive(false);
        dialogBox3.SetActive(true);
        Invoke("dialog3", 4);
    }
    public void dialog3()
    {
        dialogBox3.SetActive(false);
        dialogBox4.SetActive(true);
        Invoke("removeForcefield1", 2);
    }
    /// <summary>
    /// Called from a trigger zone; forcefield2 and dialogBox5 are switched off 5 seconds later.
    /// </summary>
    public void dialog4()
    {
        dialogBox4.SetActive(false);
        dialogBox5.SetActive(true);
        Invoke("removeForcefield2", 5);
    }
    public void removeForcefield1()
    {
        forcefield1.SetActive(false);
    }
    public void removeForcefield2()
    {
        forcefield2.SetActive(false);
        dialogBox5.SetActive(false);
    }
    public void dialog5()
    {
        // Hides dialogBox4, not dialogBox5; dialogBox5 is hidden only by removeForcefield2.
        dialogBox4.SetActive(false);
        dialogBox6.SetActive(true);
        Invoke("removeForcefield3",5);
    }
    public void removeForcefield3()
    {
        forcefield3.SetActive(false);
        dialogBox6.SetActive(false);
    }
    /// <summary>
    /// Sets the animator's remove flag and starts a second chain through boxes 7 to 12, five
    /// seconds apart. forcefield4 is switched off 30 seconds after this call.
    /// </summary>
    public void removeBars()
    {
        animator.SetBool("remove", true);
        dialogBox7.SetActive(true);
        Invoke("dialog8", 5);
    }
    public void dialog8()
    {
        dialogBox7.SetActive(false);
        dialogBox8.SetActive(true);
        Invoke("dialog9",5);
    }
    public void dialog9()
    {
        dialogBox8.SetActive(false);
        dialogBox9.SetActive(true);
        Invoke("dialog10",5);
    }
    public void dialog10()
    {
        dialogBox9.SetActive(false);
        dialogBox10.SetActive(true);
        Invoke("dialog11",5);
    }
    public void dialog11()
    {
        dialogBox10.SetActive(false);
        dialogBox11.SetActive(true);
        Invoke("dialog12", 5);
    }
    public void dialog12()
    {
        dialogBox11.SetActive(false);
        dialogBox12.SetActive(true);
        Invoke("removedialog12",5);
    }
    public void removedialog12()
    {
        // Last step of the second chain: closing the final box also opens forcefield4.
        dialogBox12.SetActive(false);
        forcefield4.SetActive(false);
    }
}
