/*
 * Launches a projectile at an angle that depends on which side the player is on, then leaves the
 * motion to physics.
 */
using UnityEngine;

public class UpProjectile : MonoBehaviour
{
	public Rigidbody2D rb;
	public float speed = 20f;
	public float rotationNum = 30;
	public float rotateNum2 = 120;
	GameObject player;

	void Start()
    {
		player = GameObject.FindGameObjectWithTag("Player");
		// With the player to the left, the angle is 30 + 120 = 150 degrees, pointing up and left;
		// otherwise it is 30 degrees, pointing up and right.
		if (player.transform.position.x < transform.position.x)
		{
			transform.eulerAngles = new Vector3(0, 0, rotationNum + rotateNum2);
			rb.velocity = transform.right * speed;
		}
		else
		{
			transform.eulerAngles = new Vector3(0, 0, rotationNum);
			rb.velocity = transform.right * speed;
		}
	}
}
