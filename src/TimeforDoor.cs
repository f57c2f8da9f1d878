/*
 * Opens a door once the player stays in this trigger: at 7 seconds the door starts moving up, and
 * at 9 seconds it is hidden. Leaving the trigger cancels the pending calls and sets canuse false,
 * so the trigger cannot start again.
 */
using UnityEngine;

public class TimeforDoor : MonoBehaviour
{
    public GameObject door;
    private bool canuse = true;
    public float speed = 18f;
    private bool triggered;
    private bool onetime;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player") && canuse == true)
        {
            triggered = true;
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            canuse = false;
            triggered = false;
        }
    }
    private void FixedUpdate()
    {
        if (triggered == true)
        {
            // Each physics step while triggered queues another pair of calls. From 7 seconds on,
            // doormove runs once per queued call, and each call moves the door up by speed times
            // Time.deltaTime until doorstop hides it.
            Invoke("doormove", 7);
            Invoke("doorstop", 9);

            if (onetime == false)
            {
                onetime = true;
            }
        }
        else
        {
            CancelInvoke("doormove");
            CancelInvoke("doorstop");
        }
    }

    private void doormove()
    {
        canuse = false;
        door.transform.Translate(Vector3.up * speed * Time.deltaTime);
    }

    private void doorstop()
    {
        door.SetActive(false);
    }
}
