using UnityEngine;

/// <summary>
/// The player's car, on each car prefab (a Rigidbody root with a "Body" collider). While input is
/// on, the Vertical axis drives it forward and back and Horizontal turns it.
/// </summary>
public class Car : MonoBehaviour {

	public float topSpeed = 30.0f;
	public float acceleration = 20.0f;	// speed gained per second at full throttle
	public float braking = 10.0f;		// speed lost per second with no throttle
	public float turnSpeed = 90.0f;	// degrees per second at full steer

	private bool inputEnabled;

	public void EnableInput(bool enable){
		inputEnabled = enable;
	}

	/// <summary>
	/// Stops the car where it stands.
	/// </summary>
	public void ResetWheel(){
		rigidbody.velocity = Vector3.zero;
	}

	void Update(){
		if(inputEnabled){
			Drive(Input.GetAxis("Vertical"));
			transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
		}
		// The main camera's motion blur follows the speed.
		if(Camera.main != null){
			Camera.main.SendMessage("SetBlurAmount", rigidbody.velocity.magnitude / topSpeed, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// Speeds up along transform.forward up to topSpeed, or slows down with no throttle. The
	/// vertical velocity is kept, so gravity still works.
	/// </summary>
	void Drive(float throttle){
		Vector3 velocity = rigidbody.velocity;
		float speed = Vector3.Dot(velocity, transform.forward);
		if(throttle != 0){
			speed = Mathf.Clamp(speed + throttle * acceleration * Time.deltaTime, -topSpeed, topSpeed);
		}else{
			speed = Mathf.MoveTowards(speed, 0, braking * Time.deltaTime);
		}
		rigidbody.velocity = transform.forward * speed + Vector3.up * velocity.y;
	}
}
