/*
 * Coordinates two sliding door halves. Start gives each OrgansSubDoor its side plus the shared
 * distance, speed and stayTime, and Update looks up the Car-tagged object until one is found. On
 * the first frame both halves detect the car, both are stopped. bFirstTime is re-armed by
 * ResetFirstTime, which a half sends once its stop ends.
 */
using UnityEngine;

public class OrgansDoor : MonoBehaviour {

	public enum TYPE
	{
		Left,
		Right,
	}

	public Transform left;
	public Transform right;
	public float distance;
	public float speed = 1.0f;
	public float stayTime = 0.0f;

	OrgansSubDoor ptrLeft;
	OrgansSubDoor ptrRight;
	Car ptrCar;

	private bool bFirstTime = true;

	public void ResetFirstTime()
	{
		bFirstTime = true;
	}

	// Use this for initialization
	void Start () {

		if (left != null) {
			ptrLeft = left.GetComponent<OrgansSubDoor>();
			ptrLeft.Init(TYPE.Left, distance, speed, stayTime);
		}
		if (right != null)
		{
			ptrRight = right.GetComponent<OrgansSubDoor>();
			ptrRight.Init(TYPE.Right, distance, speed, stayTime);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (ptrCar == null) {
			GameObject car = GameObject.FindWithTag("Car");
			if (car != null)
				ptrCar = car.GetComponent<Car>();
		}

		if (ptrLeft.CollideWithCar() && ptrRight.CollideWithCar())
		{
			if (bFirstTime)
			{
				ptrLeft.Stop();
				ptrRight.Stop();
				bFirstTime = false;
			}
			// This runs every frame both halves touch the car, not only the first, so the car
			// stays held.
			ptrCar.rigidbody.velocity = Vector3.zero;
		}
	}

	void OnDrawGizmosSelected()
	{
		if (left != null && ptrLeft == null) {
			ptrLeft = left.GetComponent<OrgansSubDoor>();
		}
		// The inspector values are pushed to the halves so their gizmos can show the travel before
		// Start runs.
		ptrLeft.UpdateGizmosInfo(TYPE.Left, distance, speed, stayTime);
		
		if (right != null && ptrRight == null) {
			ptrRight = right.GetComponent<OrgansSubDoor>();
		}
		ptrRight.UpdateGizmosInfo(TYPE.Right, distance, speed, stayTime);
	}
}
