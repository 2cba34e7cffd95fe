using UnityEngine;

/// <summary>
/// On the main camera: follows the car from behind and above, until Pass turns it to the
/// fireworks.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public float distance = 10.0f;	// behind the target
	public float height = 5.0f;		// above the target
	public float damping = 3.0f;	// how fast the camera catches up

	private Transform target;

	/// <summary>
	/// Starts following target, placed behind it at once.
	/// </summary>
	public void Init(Transform target){
		this.target = target;
		transform.position = WantedPosition();
		transform.LookAt(target);
	}

	/// <summary>
	/// Stops following and looks at position.
	/// </summary>
	public void Pass(Vector3 position){
		target = null;
		transform.LookAt(position);
	}

	Vector3 WantedPosition(){
		return target.position - target.forward * distance + Vector3.up * height;
	}

	void LateUpdate(){
		if(target == null){
			return;
		}
		transform.position = Vector3.Lerp(transform.position, WantedPosition(), damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
