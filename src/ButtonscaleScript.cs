using UnityEngine;

public class ButtonscaleScript : MonoBehaviour {
	
	public float size=0.4f;
	
	static public bool judge=false;
	
	public Vector3 buttonScale;
	
	UIButton ptrButton;
	// Use this for initialization
	void Start () {
		buttonScale=this.transform.localScale;
		ptrButton=GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update () {
		// A static flag shared by every instance, cleared in LateUpdate once each button has
		// reset its scale.
		if(judge)
		{
			this.transform.localScale=buttonScale;
		}
	}
	void LateUpdate()
	{
		judge=false;
	}
	void OnMouseEnter()
	{
		// A disabled button keeps its base scale on hover.
		if(ptrButton!=null && ptrButton.controlState==UIButton.CONTROL_STATE.DISABLED)
			return;
		// Hover grows every axis by the same absolute amount, so a 1x1x1 button becomes
		// 1.4x1.4x1.4 with the default size of 0.4.
		this.transform.localScale=new Vector3(buttonScale.x+size,buttonScale.y+size,buttonScale.z+size);
	}
	void OnMouseExit()
	{	
		this.transform.localScale=buttonScale;
			
		
	}
}
