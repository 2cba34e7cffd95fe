/*
 * Slides the object back and forth along one of its own axes, chosen by dir, over distance units
 * at speed units per second, pausing stayTime seconds at each end. After each pause the direction
 * flips and the current position becomes the new origin. When the object is selected, a red line
 * and box mark the end of the first stroke.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {

	public enum DIR
	{
		X, 
		Y,
		Z,
		NegX,
		NegY,
		NegZ,
	}

	public DIR dir = DIR.X;
	public float distance;
	public float speed = 1.0f;
	public float stayTime = 0.0f;

	private Vector3 predefinedDir;
	private Vector3 curDir;
	private Vector3 originalPos;
	private float moveDis;
	private bool bArrive = false;
	private float stayTimer = 0.0f;

	// Use this for initialization
	void Start () {
		// The axis is read from the transform once here, so later rotation does not change the
		// path.
		UpdateDir();
		moveDis = 0.0f;
		curDir = predefinedDir;
		originalPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		float disPerFrame = Time.deltaTime * speed;
		moveDis += disPerFrame;

		// This clamps the last frame's overshoot so the object lands exactly at distance. For
		// example, distance 4 and speed 2 reach the end after 2 seconds.
		if (moveDis > distance)
		{
			moveDis = distance;
			bArrive = true;
			transform.position = originalPos + (moveDis * curDir);
		}

		if (bArrive) {
			stayTimer += Time.deltaTime;
			// With stayTime 0 this never returns, so the reversal happens in the same frame as the
			// arrival.
			if (stayTimer < stayTime)
				return;

			curDir = -curDir;
			moveDis = 0.0f;
			stayTimer = 0.0f;
			bArrive = false;
			originalPos = transform.position;
		} else {
			transform.position = originalPos + (moveDis * curDir);
		}


	}

	void OnDrawGizmosSelected()
	{
		// The direction is recomputed so the preview follows the current dir and rotation, even in
		// edit mode.
		UpdateDir();
		Gizmos.color = Color.red;
		Vector3 endPos = transform.position + (predefinedDir * distance);
		Gizmos.DrawLine(transform.position, endPos);

		// The box takes localScale as its full size along the object's own axes, centred on the
		// end point.
		float xHalf = transform.localScale.x * 0.5f;
		float yHalf = transform.localScale.y * 0.5f;
		float zHalf = transform.localScale.z * 0.5f;
		Vector3 halfX = transform.right * xHalf;
		Vector3 halfY = transform.up * yHalf;
		Vector3 halfZ = transform.forward * zHalf;

		Vector3 p0 = endPos - halfX + halfY + halfZ;
		Vector3 p1 = endPos + halfX + halfY + halfZ;
		Vector3 p2 = endPos + halfX + halfY - halfZ;
		Vector3 p3 = endPos - halfX + halfY - halfZ;

		Vector3 p4 = endPos - halfX - halfY + halfZ;
		Vector3 p5 = endPos + halfX - halfY + halfZ;
		Vector3 p6 = endPos + halfX - halfY - halfZ;
		Vector3 p7 = endPos - halfX - halfY - halfZ;

		Gizmos.DrawLine(p0, p1);
		Gizmos.DrawLine(p1, p2);
		Gizmos.DrawLine(p2, p3);
		Gizmos.DrawLine(p3, p0);
		Gizmos.DrawLine(p4, p5);
		Gizmos.DrawLine(p5, p6);
		Gizmos.DrawLine(p6, p7);
		Gizmos.DrawLine(p7, p4);
		Gizmos.DrawLine(p0, p4);
		Gizmos.DrawLine(p1, p5);
		Gizmos.DrawLine(p2, p6);
		Gizmos.DrawLine(p3, p7);
	}

	void UpdateDir()
	{
		switch (dir)
		{
		case DIR.X :
			predefinedDir = transform.right;
			break;
		case DIR.Y:
			predefinedDir = transform.up;
			break;
		case DIR.Z:
			predefinedDir = transform.forward;
			break;
		case DIR.NegX:
			predefinedDir = -transform.right;
			break;
		case DIR.NegY:
			predefinedDir = -transform.up;
			break;
		case DIR.NegZ:
			predefinedDir = -transform.forward;
			break;
		}
	}
}
