/*
 * Marks a hidden waypoint that advances an AI driver when the driver's vehicle enters its trigger,
 * but only while useTrigger is set.
 */
using UnityEngine;

public class AIEventArgs {
	
	public string name;
	
	public Vector3 position;
	
	public Quaternion rotation;
	
	public string currentWaypointName;
	
	public int currentWaypointIndex;
	
	public string tag;
}

public class AIWaypoint : MonoBehaviour {
	
	public bool useTrigger;
	
	public int speed = 100;
	
	void Awake() {
		renderer.enabled = false;
	}
	
	
	void OnTriggerEnter(Collider other) {
		
		
		if( useTrigger ){
			
			AIWaypointEditor waypointEditor = other.gameObject.transform.root.gameObject.GetComponentInChildren(typeof(AIWaypointEditor)) as AIWaypointEditor;
			
			
			// The vehicle's root must hold an AIWaypointEditor whose folderName equals the name of
			// this waypoint's parent object.
			if( waypointEditor != null && waypointEditor.folderName == gameObject.transform.parent.name )
			{
				var ai_driver_controller = other.gameObject.transform.root.gameObject.GetComponentInChildren(typeof(AIDriverController)) as AIDriverController;
				// Advances only when the index is in range and this is, by name, the waypoint the
				// driver targets now, so crossing any other waypoint does nothing.
				if (ai_driver_controller != null && 
					ai_driver_controller.waypoints.Count > ai_driver_controller.currentWaypoint && 
					ai_driver_controller.waypoints[ai_driver_controller.currentWaypoint].gameObject.name == gameObject.name)
				{
					ai_driver_controller.NextWaypoint();
				}
			}
		}	
	}
}
