/*
 * Moves its object with four directional inputs, at a speed copied from the player's
 * Movement.speedCap.
 */
using UnityEngine;

public class dpadControls : MonoBehaviour
{
    public float moveSpeed = 5f;

    Movement normalMovement;

    PlayerControls controls;

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    private void Awake()
    {
        // Awake runs before OnEnable, so controls already exists when Enable is called on it.
        controls = new PlayerControls();
    }

    // Start is called before the first frame update
    void Start()
    {
        normalMovement = GameObject.Find("player").GetComponent<Movement>();

        // This replaces the inspector default of 5.
        moveSpeed = normalMovement.speedCap;
    }

    // Update is called once per frame
    void Update()
    {
        // Each held direction adds its own step scaled by Time.deltaTime. Opposite directions
        // cancel out, and two perpendicular ones together move about 1.41 times moveSpeed.
        if(controls.ishouldntdothis.right.IsPressed())
        {
            transform.position += Vector3.right * moveSpeed * Time.deltaTime;
        }

        if(controls.ishouldntdothis.left.IsPressed())
        {
            transform.position += Vector3.right * -moveSpeed * Time.deltaTime;
        }

        if(controls.ishouldntdothis.up.IsPressed())
        {
            transform.position += Vector3.up * moveSpeed * Time.deltaTime;
        }

        if(controls.ishouldntdothis.down.IsPressed())
        {
            transform.position += Vector3.up * -moveSpeed * Time.deltaTime;
        }


    }
}
