using UnityEngine;

/// <summary>
/// Starts analytics once and logs a view plus an install metric.
/// </summary>
public class Preload : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Playtomic.Initialize(0, "YOUR_PLAYTOMIC_GUID", "YOUR_PLAYTOMIC_API_KEY");

		Playtomic.Log.View();
		Playtomic.Log.CustomMetric("unity installed", "unity installed");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
