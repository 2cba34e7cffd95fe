using UnityEngine;

/// <summary>
/// Only holds inspector values; it has no behaviour of its own.
/// </summary>
public class crashScript : MonoBehaviour {
	public GameObject  game;
	public int zForce;
	public int yForce;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
