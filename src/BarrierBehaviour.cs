/*
 * On wake, sets the collider's trigger mode and the renderer's visibility from the two public
 * flags.
 */
using UnityEngine;

public class BarrierBehaviour : MonoBehaviour {
	
	public bool show = false;
	
	public bool triggerCollider = true;
	
	// Use this for initialization
	void Awake () {
		
		gameObject.collider.isTrigger = triggerCollider;
		
		transform.renderer.enabled = show;
	}
}
