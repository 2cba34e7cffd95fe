using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour {

	//audio clip of the diving sound
	public AudioClip drive;
	//audio clip of the crash sound
	public AudioClip crash;
	//audio clip of the throughWater sound
	public AudioClip throughWater;
	//audio clip of the underWater sound
	public AudioClip underWater;
	//audio clip of the skidSound
	public AudioClip skidSound;

	//the audioclip of the objects diving sound
	private Car car;
	private AudioSource driveAudio;
	//the audioclip of the objects crash sound
	private AudioSource crashAudio;
	private float crashTime;
	//the audioclip of the objects throughwater  sound
	private AudioSource throughWaterAudio;
	//the audioclip of the objects underwater  sound
	private AudioSource underWaterAudio;
	//the audioclip of the skid sound
	private AudioSource skidAudio;
	
	//the volume of the driving sound
	public float driveVolume = 1.0f;
	//the volume of the crash sound
	public float crashVolume = 1.0f;
	//the volume of the throughwater sound
	public float throughWaterVolume = 1.0f;
	//the volume of the underwater sound
	public float underWaterVolume = 1.0f;

	// Use this for initialization
	void Start () {
		// Car must be on the same GameObject; Update reads its velocity and topSpeed.
		car = gameObject.GetComponent<Car>();
		
		//create new audio source for the driving sound
		driveAudio = gameObject.AddComponent<AudioSource>();
		driveAudio.loop = true;
		driveAudio.playOnAwake = true;
		driveAudio.clip = drive;
		driveAudio.volume = driveVolume;
		
		//create new audio source for the crash sound
		crashAudio = gameObject.AddComponent<AudioSource>();
		crashAudio.loop = false;
		crashAudio.playOnAwake = false;
		// The crash source has no clip of its own. Crash supplies the clip through PlayOneShot, so
		// several crashes can overlap.
		crashAudio.Stop();
		
		// Requires the crash clip to be assigned, or Start throws here and the sources after it
		// are never created.
		crashTime = crash.length;
		
		//create new audio source for the throughWater sound
		throughWaterAudio =gameObject.AddComponent<AudioSource>();
		throughWaterAudio.loop = true;
		throughWaterAudio.playOnAwake = true;
		throughWaterAudio.clip = throughWater;
		// Water and skid loops play all the time at volume 0 and are made audible by setting their
		// volume, never by Play/Stop.
		throughWaterAudio.volume = 0.0f;
		
		//create new audio source for the underWater sound
		underWaterAudio =gameObject.AddComponent<AudioSource>();
		underWaterAudio.loop = true;
		underWaterAudio.playOnAwake = true;
		underWaterAudio.clip = underWater;
		underWaterAudio.volume = 0.0f;
		
		//create new audio source for the skid sound
		skidAudio = gameObject.AddComponent<AudioSource>();
		skidAudio.loop = true;
		skidAudio.playOnAwake = true;
		skidAudio.clip = skidSound;
		skidAudio.volume = 0.0f;
		

	}
	
	// Update is called once per frame
	void Update () {
		//calculate the speed of the object
		float carSpeed = car.rigidbody.velocity.magnitude;
		//turn the speed of the object in a value between 0-1
		float carSpeedFactor = Mathf.Clamp01(carSpeed / car.topSpeed);
		
		//change volume of the driving audio sound between 0 and max volume depending on the object speed
		driveAudio.volume = Mathf.Lerp(0.0f, driveVolume, carSpeedFactor);
	}
	
	public void Crash () {

		//play the sound of the crash
		crashAudio.PlayOneShot(crash, crashVolume);
		StartCoroutine(WaitForCrashAudioTime());
	}

	//function to play the throughWater sound
	public void ThroughWater (bool bThrough) {
		if(bThrough)
			throughWaterAudio.volume = throughWaterVolume;
		else
			throughWaterAudio.volume = 0.0f; 
	}
	
	//function to play the underWater sound
	public void UnderWater (bool bUnder) {
		if(bUnder)
			underWaterAudio.volume = underWaterVolume;
		else
			underWaterAudio.volume = 0.0f; 
	}

	/// <summary>
	/// Only waits for the crash clip's length and changes no state.
	/// </summary>
	IEnumerator WaitForCrashAudioTime()
	{
		yield return new WaitForSeconds(crashTime);
	}

	//function to play the skid sound
	public void Skid (bool play, float volumeFactor) {
		// just make sure we still have a skidding AudioSource to avoid spamming null checks
		if(!skidAudio)
			return;
		
		// check if we should be playing the skid sound
		if(play)
			skidAudio.volume = Mathf.Clamp01(volumeFactor + 0.3f);
		// or if we should make sure it's turned off
		else
			skidAudio.volume = 0.0f;
	}	
}
