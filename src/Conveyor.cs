/*
 * Scrolls its texture to look like a moving belt, and pushes each rigidbody touching it along its
 * forward axis by speed.
 */
using UnityEngine;

public class Conveyor : MonoBehaviour
{

public	float			speed;
public	float			visualSpeedScalar;

	private Vector3 	direction;
	private float		currentScroll;

	// Update is called once per frame
	void Update ()
	{
		currentScroll += Time.deltaTime * speed * visualSpeedScalar;
		renderer.material.mainTextureOffset = new Vector2(0,currentScroll);
	}

	void OnCollisionStay(Collision otherThing)
	{
		direction = transform.forward;
		direction = direction * speed;
		// ForceMode.Acceleration ignores mass, so light and heavy bodies speed up alike.
		otherThing.rigidbody.AddForce(direction,ForceMode.Acceleration);
	}
}
