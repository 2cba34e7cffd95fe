/*
 * Moves the menu camera between the title and the car select view along iTween path "1". Raising
 * judge plays the path forward, with play sent on arrival, and str "Back" runs it in reverse. When
 * enterLevel is set, Start places the camera at the select end.
 */
using UnityEngine;

	
public class cameraPathScript : MonoBehaviour
{
	public iTweenEvent iTweenEvevtScript;
	public static bool judge=false;
	public static string str=string.Empty;
	public static Vector3[] endPath;
	public static bool rotateJudge=false;
	public wordRotate wordR;
	Quaternion start;
	public static Quaternion cameraRotation;
	public static Vector3  cameraPoint;
	public static bool enterLevel=false;
	public GameObject screen;
	void Start()
	{
		start=transform.gameObject.transform.rotation;
		// The way back from car select to the title is path "1" reversed.
		endPath=iTweenPath.GetPath("1");
		// After reversing, endPath[0] is the last point of path "1", where the camera starts when
		// enterLevel is set.
		System.Array.Reverse(endPath);
		if(enterLevel)
		{
		transform.gameObject.transform.position=endPath[0];
		
		iTween.LookTo(transform.gameObject,iTween.Hash("looktarget",GameObject.Find("SelectCarLookAt").transform.position,"time",1));
		}
	}

	// Sent on arrival at the end of path "1" (iTweenEvent.complete): car select opens.
	void play()
	{
		UIPlusScript.num=1;
	}

	void  Update()
	{
	
	if(judge)
	{
		iTweenEvent.complete="play";
		iTweenEvevtScript.newPath="1";
		iTweenEvevtScript.Play();
		judge = false;
	}
	else if(str=="Back")
	{
	 // The start rotation is restored before the 0.8 second move; str is cleared so this runs once
	 // per request.
	 transform.gameObject.transform.rotation=start;
	 iTween.MoveTo(transform.gameObject,iTween.Hash("path",endPath,"easetype","linear","time",0.8));
	 UIPlusScript.num=3;
	 str=string.Empty;
	}

	if(rotateJudge)
	{
		rotateJudge=false;
	}


	}
}
