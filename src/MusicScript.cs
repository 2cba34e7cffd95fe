using UnityEngine;

public class MusicScript : MonoBehaviour {
	static public bool judge;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Awake () {				
	
		// The clip starts in Awake, and setting judge stops it on the next frame.
		audio.Play();
		judge=false;
	}	
	// Update is called once per frame
	void Update () {
		if(judge)
		{
			audio.Stop();
			judge=false;
		}
	}
}
