/*
 * Saves the start pose in Start so that ResetObject can restore it when a level is reset.
 */
using UnityEngine;

public class Balloon : MonoBehaviour {

	private Vector3 originPos;
	private Quaternion originRotate;
	// Use this for initialization
	void Start () {
		originPos = transform.position;
		originRotate = transform.rotation;
	}

	public void ResetObject()
	{
		transform.position = originPos;
		transform.rotation = originRotate;
	}
}
