/*
 * An invisible trigger that fails the level when an object named "Body" enters, unless the static
 * hasTrigger flag is set.
 */
using UnityEngine;

public class DeadZone : MonoBehaviour {

	public static bool hasTrigger;
	
	void Start ()
	{
		renderer.enabled = false;
		hasTrigger = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.name != "Body" || hasTrigger)
		{
			return;
		}
		GameObject g = GameObject.Find("LevelManager");
		LevelManager ptrLevelManager = g.GetComponent<LevelManager>();
		ptrLevelManager.Fail();
	}
		
}
