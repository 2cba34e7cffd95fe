/*
 * Only prints "Fail" on Awake; its other methods are empty.
 */
using UnityEngine;

public class FailScript : MonoBehaviour {
	public FailScript(){
	}
	
	void Start () {
	
	}
	
	void Awake () {
	print("Fail");
	}
	
	void Update () {
	
	}
}
