/*
 * Enables or disables the first child UIButton found, and does nothing when there is none.
 */
using UnityEngine;

public class levelStateScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void levelState (bool judge) {
		if(transform.GetComponentInChildren<UIButton>()!=null)
		transform.GetComponentInChildren<UIButton>().controlIsEnabled=judge;
	
	}

	void Update () {
	
	}
}
