using UnityEngine;

/// <summary>
/// Empty script with no behaviour yet.
/// </summary>
public class CameraControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
