using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    // This script manages the moving Platform, given 3 inputs
    public Transform posA, posB;
    [SerializeField] private Transform platform;
    [SerializeField] private int speed;

    //targetPos is the target the platform should move towards
    Vector2 targetPos;
    
    /// <summary>
    /// The platform heads to posB first, wherever it is placed.
    /// </summary>
    void Start()
    {
        //sets default target position to posB's transform
        targetPos = posB.position;
    }

    //when the platform reaches a targert pos sets the target to to transform of the opposite betweem positions
    void Update()
    {
        // MoveTowards stops exactly on the target, so the 0.1 unit check reverses direction on
        // arrival. A speed of 0 leaves the platform still.
        if(Vector2.Distance(transform.position, posA.position) < 0.1f)
        {
            targetPos = posB.position;
        }
        if (Vector2.Distance(transform.position, posB.position) < 0.1f)
        {
            targetPos = posA.position;
        }

        //continues moving
        transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);
    }

}
