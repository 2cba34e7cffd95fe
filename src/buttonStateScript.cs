using UnityEngine;

public class buttonStateScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Enables or disables the child UIButton, as levelStateScript.levelState does.
	/// </summary>
	public void buttonState(bool judge)
	{
		if(transform.GetComponentInChildren<UIButton>()!=null)
		transform.GetComponentInChildren<UIButton>().controlIsEnabled=judge;
	}
	// Update is called once per frame
	void Update () {
		
		
	}
}
