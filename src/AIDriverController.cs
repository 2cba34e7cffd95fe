using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives an AI car toward its current waypoint. AIWaypoint triggers move it on to the next.
/// </summary>
public class AIDriverController : MonoBehaviour {

	public List<Transform> waypoints = new List<Transform>();
	public int currentWaypoint = 0;
	public float speed = 10.0f;

	/// <summary>
	/// Takes the children of the object named by the AIWaypointEditor's folderName, in the order
	/// of the number after the last "_" in their names (Waypoint_1, Waypoint_2, ...).
	/// </summary>
	void Start(){
		AIWaypointEditor editor = transform.root.GetComponentInChildren<AIWaypointEditor>();
		GameObject folder = GameObject.Find(editor.folderName);
		foreach(Transform waypoint in folder.transform){
			waypoints.Add(waypoint);
		}
		waypoints.Sort((a, b) => Number(a.name).CompareTo(Number(b.name)));
	}

	static int Number(string name){
		return int.Parse(name.Substring(name.LastIndexOf("_") + 1));
	}

	/// <summary>
	/// Moves on to the next waypoint; after the last comes the first.
	/// </summary>
	public void NextWaypoint(){
		currentWaypoint = (currentWaypoint + 1) % waypoints.Count;
	}

	void Update(){
		if(waypoints.Count == 0){
			return;
		}
		Vector3 target = waypoints[currentWaypoint].position;
		target.y = transform.position.y;
		transform.LookAt(target);
		if(rigidbody != null){
			rigidbody.velocity = transform.forward * speed + Vector3.up * rigidbody.velocity.y;
		}else{
			transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		}
	}
}
