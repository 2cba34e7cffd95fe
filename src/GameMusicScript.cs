/*
 * Owns four looping sounds on one object: game music, engine, brake and crash. Other code sets the
 * static flags through the Set methods. Every frame, Update turns each flag into play or stop, so
 * a flag holds until it is changed. Game music starts in Awake, and setting gameJudge back to true
 * does not restart it.
 */
using UnityEngine;

public class GameMusicScript : MonoBehaviour {
	public AudioClip gameMusic;
	public AudioClip carMusic;
	public AudioClip brakeMusic;
	public AudioClip crashMusic;
	
	public float gamePanLevel=0.04f;
	public float gameVolume=1f;	
	
	public float carPanLevel=0.04f;
	public float carVolume=1f;	
	
	public float brakePanLevel=0.04f;
	public float brakeVolume=1f;
	
	public float crashPanLevel=0.04f;
	public float crashVolume=1f;		
	
	public AudioSource gamemusic;
	
	AudioSource brakemusic;
	AudioSource carmusic;
	AudioSource crashmusic;
	
	static public bool gameJudge=true;
	static public bool carJudge;
	static public bool brakeJudge;
	static public bool crashJudge;
	
	static public void SetCarMusic(bool judge)
	{
		carJudge=judge;
	}
	static public void SetGameMusic(bool judge)
	{
		gameJudge=judge;
	}
	static public void SetBrakeMusic(bool judge)
	{
		brakeJudge=judge;
	}
	static public void SetCrashMusic(bool judge)
	{
		crashJudge=judge;
	}
	
	// Use this for initialization
	void Awake () {
		// All four sources sit on this object, and each keeps its own clip, volume and pan level.
		brakemusic=this.gameObject.AddComponent<AudioSource>();
		carmusic=this.gameObject.AddComponent<AudioSource>();
		gamemusic=this.gameObject.AddComponent<AudioSource>();
		crashmusic=this.gameObject.AddComponent<AudioSource>();	
		
		gamemusic.clip=gameMusic;
		gamemusic.panLevel=gamePanLevel;
		gamemusic.playOnAwake=true;
		gamemusic.loop=true;			
		gamemusic.volume=gameVolume;
		// A source added at runtime has already woken, so playOnAwake alone would not start it.
		gamemusic.Play();

						
		brakemusic.clip=brakeMusic;
		brakemusic.panLevel=brakePanLevel;
		// Brake, engine and crash stay silent until their flags are set.
		brakemusic.playOnAwake=false;
		brakemusic.loop=true;			
		brakemusic.volume=brakeVolume;
		         
		
		
		carmusic.clip=carMusic;
		carmusic.panLevel=carPanLevel;
		carmusic.playOnAwake=false;
		carmusic.loop=true;			
		carmusic.volume=carVolume;	
		
		crashmusic.clip=crashMusic;
		crashmusic.panLevel=crashPanLevel;
		crashmusic.playOnAwake=false;
		crashmusic.loop=true;			
		crashmusic.volume=crashVolume;	
	}
	
	// Update is called once per frame
	void Update () {
		// Play restarts the clip whenever it is called, so a held flag starts a sound only once.
		if(carJudge)
		{
			// Play restarts a clip from the beginning, so the isPlaying check lets a flag that
			// stays set start the sound just once.
			if(!carmusic.isPlaying)
				carmusic.Play();
		}
		else
		{
			carmusic.Stop();
		}
		
		if(gameJudge==false)
		{
			gamemusic.Stop();
		}
		
		if(brakeJudge)
		{
			if(!brakemusic.isPlaying)
				brakemusic.Play();
		}
		else
		{
			brakemusic.Stop();
		}
		
		if(crashJudge)
		{
			if(!crashmusic.isPlaying)
				crashmusic.Play();
		}
		else
		{
		
			crashmusic.Stop();
		}
		
	}
}
