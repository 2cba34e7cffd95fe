/*
 * Any collider entering the trigger slows the game to a tenth of normal speed and starts a frame
 * count. On frame 10 the main camera turns 90 degrees around the car about world up. After frame
 * 120, normal time returns and the box collider is off for 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class TimeStopNight : MonoBehaviour {

	private bool isStopArea;
	private int StopCount;

	private Transform carTrans;
	private Transform cameraTrans;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isStopArea){
			if(carTrans == null)
				carTrans = GameObject.FindWithTag("Car").transform;
			if(cameraTrans == null)
				cameraTrans = Camera.mainCamera.transform;
			StopCount++;
			if(StopCount == 10){
				cameraTrans.RotateAround(carTrans.position,new Vector3(0,1,0),90);}
			if(StopCount > 120){
				isStopArea = false;
				StopCount = 0;
				Time.timeScale = 1.0f;
				StartCoroutine(reCollider());
			}
		}
	}
	
	IEnumerator reCollider()
	{
		BoxCollider box = gameObject.GetComponent<BoxCollider>();
		box.enabled = false;
		yield return new WaitForSeconds(3);
		box.enabled = true;
	}
	void OnTriggerEnter(Collider other)
	{
			Time.timeScale = 0.1f; 
			isStopArea = true;
			StopCount = 0;
	}
}
