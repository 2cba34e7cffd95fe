/*
 * Only prints "Win", the remaining time and the score on Awake.
 */
using UnityEngine;

public class WinScript : MonoBehaviour {
	
	public WinScript(){
	}
	
	void Start () {
		
	}
	
	void Awake () {
		print("Win");
		print(MainGUIScript.surplusTime);
		print(MainGUIScript.allScore);
	}
	
	void Update () {
	
	}
}
