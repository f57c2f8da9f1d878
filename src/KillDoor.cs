/*
 * Door on this object that slides up and disappears once the shared enemiesKillfordoor count
 * reaches killsRequired, adding to the door counters once.
 */
using UnityEngine;

public class KillDoor : MonoBehaviour
{
    [SerializeField]
    private bool openDoorBasedOnKills;
    [SerializeField]
    private int killsRequired;
    public float speed = 30f;
    bool onetime;

    void Update()
    {
        if (openDoorBasedOnKills)
        {
            // Uses >=, so the door still opens if kills overshoot the target; with killsRequired
            // at 0 it opens on the first frame.
            if (GameManager.enemiesKillfordoor >= killsRequired)
            {
                doormove();
                Invoke("doorstop", 1f);
                if (onetime == false)
                {
                    onetime = true;
                    GameManager.doorsOpentotal++;
                    GameManager.doorsOpenPLevel++;
                }
            }
        }
    }

    void doormove()
    {
        gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
    }
    void doorstop()
    {
        gameObject.SetActive(false);
    }
}
