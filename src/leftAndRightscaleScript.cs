/*
 * Enlarges a button by size on each axis while hovered, and restores the scale captured in Awake
 * on exit or when the static judge is raised.
 */
using UnityEngine;

public class leftAndRightscaleScript : MonoBehaviour {
	public Vector3 buttonScale;
	public float size=0.4f;
	public static bool judge=false;
	void Awake () {
		buttonScale=transform.localScale;
	}
	void Update(){
		if(judge){
			transform.localScale=buttonScale;
		}
	}
	// Cleared after every instance's Update has seen it.
	void LateUpdate(){
		judge=false;
	}
	void OnMouseEnter () {
		 transform.localScale=new Vector3(buttonScale.x+size,buttonScale.y+size,buttonScale.z+size);
	
	}
	
	
	void OnMouseExit () {
		transform.localScale=buttonScale;
	}
	
}
