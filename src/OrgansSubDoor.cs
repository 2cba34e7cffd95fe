/*
 * Moves one door half back and forth like a moving platform, starting along predefinedDir. Init
 * sets predefinedDir to the object's left or right axis along with distance, speed and stayTime.
 * OrgansDoor polls CollideWithCar and calls Stop. A stopped half waits out the rest of its stroke
 * in place, then resumes reversed and sends ResetFirstTime to its parent.
 */
using UnityEngine;

public class OrgansSubDoor : MonoBehaviour {

	private float distance;
	private float speed = 1.0f;
	private float stayTime = 0.0f;

	private Vector3 predefinedDir;
	private Vector3 curDir;
	private Vector3 originalPos;
	private bool bArrive = false;
	private bool bStop = false;
	private float moveDis;
	private float stayTimer = 0.0f;

	// Use this for initialization
	void Start () {
		moveDis = 0.0f;
		originalPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if (bStop) {
			float restDis = distance - moveDis;
			float time = restDis / speed; // 用还剩多长的距离除以速度，得到到达终点所需要的时间
			stayTimer += Time.deltaTime;
			
			if (stayTimer < time) {  // 和到达终点所需要的时间比较，得到剩下的时间
				return;
			}

			// Example: distance 4 and speed 1, stopped at moveDis 1, give restDis 3 and a 3-second
			// wait. The origin then moves to the stroke's end, the direction flips and moveDis
			// becomes 3. So originalPos + moveDis*curDir is exactly where the half stopped, and it
			// carries on from there 1 unit short of the new end.
			originalPos = originalPos + (curDir * distance);
			curDir = -curDir;
			moveDis = restDis;
			stayTimer = 0.0f;
			bStop = false;
			// The frame then falls through to normal movement, so the half already moves in the
			// frame it resumes.
			transform.parent.gameObject.SendMessage("ResetFirstTime");
		}

		float disPerFrame = Time.deltaTime * speed;
		moveDis += disPerFrame;

		if (moveDis > distance)
		{
			moveDis = distance;
			bArrive = true;
			transform.position = originalPos + (moveDis * curDir);
		}
		
		if (bArrive) {
			stayTimer += Time.deltaTime;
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

	public void Init(OrgansDoor.TYPE type, float dis, float sp, float st)
	{
		switch (type)
		{
		case OrgansDoor.TYPE.Left :
			predefinedDir = -transform.right;
			break;
		case OrgansDoor.TYPE.Right :
			predefinedDir = transform.right;
			break;
		}
		curDir = predefinedDir;
		distance = dis;
		speed = sp;
		stayTime = st;
	}

	public bool CollideWithCar() {

		// Only a half moving back against predefinedDir, toward the other half, can report the
		// car.
		if (curDir == predefinedDir)
			return false;

		RaycastHit hitInfo;
		// This is the world half width from the own and parent x scale. For example, scales 2 and
		// 1 give 1, so each ray reaches 0.1 past the inner edge.
		float xHalf = transform.localScale.x * transform.parent.localScale.x * 0.5f;

		if (Physics.Raycast(transform.position, -predefinedDir, out hitInfo, xHalf * 1.1f) &&
			hitInfo.collider.name == "Body") {
			return true;
		}
			
		// The other two rays start a quarter of the height below and above the centre, so one of
		// the three can reach a car that is off the middle.
		float yHalf = transform.localScale.y * transform.parent.localScale.y * 0.25f;
		Vector3 upOffset = transform.up * yHalf;
		if (Physics.Raycast(transform.position - upOffset, -predefinedDir, out hitInfo, xHalf * 1.1f) &&
			hitInfo.collider.name == "Body") {
			return true;
		}
		
		if (Physics.Raycast(transform.position + upOffset, -predefinedDir, out hitInfo, xHalf * 1.1f) &&
			hitInfo.collider.name == "Body") {
			return true;
		}

		return false;
	}

	public void Stop() {
		bStop = true;
	}

	public void UpdateGizmosInfo(OrgansDoor.TYPE type, float dis, float sp, float st) {

		switch (type)
		{
		case OrgansDoor.TYPE.Left :
			predefinedDir = -transform.right;
			break;
		case OrgansDoor.TYPE.Right :
			predefinedDir = transform.right;
			break;
		}


		// The gizmo uses only direction and distance, so speed, stayTime and curDir are left as
		// they are.
		distance = dis;
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.blue;
		Vector3 endPos = transform.position + (predefinedDir * distance);
		Gizmos.DrawLine(transform.position, endPos);
		
		float xHalf = transform.localScale.x * transform.parent.localScale.x * 0.5f;
		float yHalf = transform.localScale.y * transform.parent.localScale.y * 0.5f;
		float zHalf = transform.localScale.z * transform.parent.localScale.z * 0.5f;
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

}
