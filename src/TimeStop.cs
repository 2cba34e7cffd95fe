/*
 * When a collider named Body enters the trigger, this slows the game to a tenth of normal speed
 * and counts frames in Update. The camera sound plays on frames 13, 28 and 43. The main camera
 * turns 120 degrees around the car about world up on frames 15, 30 and 45, a full circle in all.
 * After frame 70, normal time returns and the box trigger is off for 3 seconds.
 */
using UnityEngine;
using System.Collections;

public class TimeStop : MonoBehaviour {
	
	public AudioClip camera;
	private AudioSource cameraAudio;
	public float cameraVolume = 1.0f;

	private bool isStopArea;
	private int StopCount;

	private Transform carTrans;
	private Transform cameraTrans;

	// Use this for initialization
	void Start () {
		cameraAudio = gameObject.AddComponent<AudioSource>();

		cameraAudio.loop = false;
		cameraAudio.playOnAwake = false;
		cameraAudio.clip = camera;
		cameraAudio.volume = cameraVolume;

	}
	
	// Update is called once per frame
	void Update () {
		if(isStopArea){
			if(carTrans == null)
				carTrans = GameObject.FindWithTag("Car").transform;
			if(cameraTrans == null)
				cameraTrans = Camera.mainCamera.transform;
			StopCount++;
			// The count is in frames, not seconds, so the length of the sequence depends on the
			// frame rate.
			if(StopCount == 13 || StopCount == 28 ||StopCount == 43)
				cameraAudio.Play();
			else if(StopCount == 15){
				cameraTrans.RotateAround(carTrans.position,new Vector3(0,1,0),120);}
			else if(StopCount == 30){
				cameraTrans.RotateAround(carTrans.position,new Vector3(0,1,0),120);}
			else if(StopCount == 45){
				cameraTrans.RotateAround(carTrans.position,new Vector3(0,1,0),120);}
			if(StopCount > 70){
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
		// Time.timeScale is already back to 1 here, so this wait lasts 3 real seconds.
		yield return new WaitForSeconds(3);
		box.enabled = true;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Body"){

			Time.timeScale = 0.1f; 
			isStopArea = true;
			StopCount = 0;

		}
	}
}
