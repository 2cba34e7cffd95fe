using UnityEngine;

public class buttonStateScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// This method does nothing.
	/// </summary>
	public void buttonState(bool judge)
	{
	}
	// Update is called once per frame
	void Update () {
		
		
	}
}
