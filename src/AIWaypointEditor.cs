/*
 * Holds waypoint settings; AIWaypoint matches folderName against a waypoint's parent name.
 */
using UnityEngine;

public class AIWaypointEditor : MonoBehaviour {
	
	public Material waypointMaterial;
	public bool batchCreating = false;
	
	public string folderName = "Waypoints";
	public string preName = "Waypoint";
	
	public int speed = 100;
}
