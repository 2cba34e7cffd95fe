/*
 * Each frame, turns the forward component of the car's local rigidbody velocity, taken as an
 * absolute value, into two readouts: a bar filled as a fraction of the car's topSpeed, and a
 * whole-number km/h label.
 */
using UnityEngine;

public class Accelerator : MonoBehaviour
{

	UIProgressBar	ptrSpeedProgress;
	SpriteText		ptrSpeed;
	Car				ptrCar;

	int				curSpeed;
	// Use this for initialization
	void Start ()
	{
		GameObject g = GameObject.Find("SpeedProgress");
		ptrSpeedProgress = g.GetComponent<UIProgressBar>();

		GameObject g1 = GameObject.Find("Speed");
		ptrSpeed = g1.GetComponent<SpriteText>();

		ptrCar = gameObject.GetComponent<Car>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 v = transform.InverseTransformDirection(rigidbody.velocity);
		float progress = Mathf.Abs(v.z)/ptrCar.topSpeed;
		ptrSpeedProgress.Value = progress;
		// The cast truncates toward zero, so 9.9 m/s becomes 35.64 and shows as 35 km/h.
		curSpeed = (int)Convert_Meters_Per_Second_To_KiloMeters_Per_Hour(Mathf.Abs(v.z));
		ptrSpeed.Text = "" + curSpeed + "km/h";
	}

	float Convert_Meters_Per_Second_To_KiloMeters_Per_Hour(float value)
	{
		return value * 3.6f;
	}

	public float GetCurSpeed()
	{
		return curSpeed;
	}
}
