/*
 * Enlarges a button by size on every axis while the pointer is over it, and restores the scale
 * saved in Awake on exit or when judge is set. The first instance whose Update sees judge clears
 * it for all instances.
 */
using UnityEngine;

public class buyButtonscaleScript : MonoBehaviour {
	
	public float size=0.4f;
	
	static public bool judge=false;
	
	private Vector3 buttonScale;
	// Use this for initialization
	void Awake () {
		buttonScale=this.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(judge)
		{
			this.transform.localScale=buttonScale;
			
			judge=false;
		}
	}
	void OnMouseEnter()
	{
		
		this.transform.localScale=new Vector3(buttonScale.x+size,buttonScale.y+size,buttonScale.z+size);
	}
	void OnMouseExit()
	{	
		this.transform.localScale=buttonScale;
			
		
	}
}
