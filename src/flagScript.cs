/*
 * Shows the chosen country's flag material on countryPic and opens the country picker on hover.
 * Entering sets creatFlagButtonScript.buttonDisplay to 1. Leaving starts display, which waits
 * while the mouse stays over a flagButton-tagged object and requests hiding with 2 unless the
 * mouse came back.
 */
using UnityEngine;
using System.Collections;

public class flagScript : MonoBehaviour {
	private static Material  backupMaterial=null;
	public  static Material countryMaterial=null;
	public  static bool judge = false;
	public 	static int num;
	public Transform countryPic;
	public GameObject countryName;
	public GameObject bottom;
	public bool enterJudge = false;
	// Use this for initialization
	void Start () {

		judge = false;
		countryPic.renderer.material=countryMaterial;	
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once judge is raised, the material is applied on every frame while it stays set.
		if(judge){
			countryPic.renderer.material=countryMaterial;	
			backupMaterial = countryMaterial;
		}
		if(UIPlusScript.currentStatus!="SelectPlay"){
			countryPic.active=false;
			bottom.active=false;
			
		} else {
			countryPic.active=true;	
		}
	}
	void OnMouseEnter(){
		enterJudge = true;
		creatFlagButtonScript.buttonDisplay = 1;		
	}
	IEnumerator display(){
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// The ray is resampled each frame; the wait ends when the mouse leaves flagButton objects
		// or re-enters this one.
		while(Physics.Raycast(ray,out hit) && hit.transform.tag=="flagButton" && !enterJudge){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			yield return 0;
		}
		if(!enterJudge){
			creatFlagButtonScript.buttonDisplay = 2;
		}
		StopCoroutine("display");
	}
	void OnMouseExit(){
		enterJudge = false;
		StartCoroutine("display");
	}
}
