/*
 * Trigger zone that advances the tutorial when the player enters, choosing the step by
 * triggerPoint. 1 calls dialog4, 2 calls dialog5, 3 calls removeBars, and any other value falls
 * back to dialog4. It fires on every entry, so re-entering schedules that step's timers again.
 */
using UnityEngine;

public class TutorialTrogger : MonoBehaviour
{
    public Tutorial tutorialThing;
    public int triggerPoint;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (triggerPoint == 1)
            {
                tutorialThing.dialog4();
            }
            else if (triggerPoint == 2)
            {
                tutorialThing.dialog5();
            }
            else if (triggerPoint == 3)
            {
                tutorialThing.removeBars();
            }
            else tutorialThing.dialog4();
        }
    }
}
