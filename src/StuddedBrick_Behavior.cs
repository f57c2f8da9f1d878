/*
 * Homing projectile that steers toward the object named playerBH while flying along its up axis.
 * It is destroyed on touching the player or when its difficulty-based lifetime runs out.
 */
using UnityEngine;

public class StuddedBrick_Behavior : MonoBehaviour
{
	public Transform player;
	Rigidbody2D rb;
	public float speed = 5f;
	public float rotateSpeed = 200f;
	BH_Movement playerCharacter;
	float timer;
	[SerializeField]
	private float timetoStop;
	private void Start()
    {
		rb = GetComponent<Rigidbody2D>();
		playerCharacter = GameObject.Find("playerBH").GetComponent<BH_Movement>();
		player = playerCharacter.transform;

		// Difficulties 1 to 4 give 5, 6.5, 6.8 and 8 seconds; any other value keeps the inspector
		// setting.
		if (GameManager.difficulty == 1)
        {
			timetoStop = 5f;
		}
		if (GameManager.difficulty == 2)
		{
			timetoStop = 6.5f;
		}
		if (GameManager.difficulty == 3)
		{
			timetoStop = 6.8f;
		}
		if (GameManager.difficulty == 4)
		{
			timetoStop = 8f;
		}
	}

	private void FixedUpdate()
	{
		Vector2 direction = (Vector2)player.position - rb.position;
		direction.Normalize();
		// The sign of z picks the turn side: facing up (0,1) with the target to the right (1,0), z
		// is 1, the angular velocity becomes -200 and the body turns clockwise toward it.
		float rotateAmount = Vector3.Cross(direction, transform.up).z;
		rb.angularVelocity = -rotateAmount * rotateSpeed;
		rb.velocity = transform.up * speed;
	}
    private void Update()
    {
		timer += Time.deltaTime;

		if (timer > timetoStop)
        {
			Destroy(gameObject);
		}
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
		if (collision.CompareTag("Player"))
        {
			Destroy(gameObject);
        }
    }
}
