/*
 * On Awake, plays the attached iTween event along the path named "RC Car Path".
 */
using UnityEngine;

public class MenuMainScript : MonoBehaviour {
	
	public iTweenEvent iTweenEvevtScript;
	
	public MenuMainScript(){
	}
	
	void Start () {
		
	}
	
	void Awake () {
		iTweenEvevtScript.newPath="RC Car Path";
		iTweenEvevtScript.Play();
	}
	
	void Update () {
	
	}
}
