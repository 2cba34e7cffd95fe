using UnityEngine;

public class GUIMusicScript : MonoBehaviour {
	public AudioClip GUIMusic;
	
	public float GUIPanLevel=0.4f;
	public float GUIVolume=1f;
	
	AudioSource GUImusic;
	
	static public bool GUIjudge;
	// Use this for initialization
	void Start () {
		
	}
	void Awake () {
		GUImusic=this.gameObject.AddComponent<AudioSource>();
		GUImusic.clip=GUIMusic;
		// playOnAwake has no effect on a source added at runtime, because that source's Awake has
		// already run, so the music is started here.
		GUImusic.playOnAwake=true;
		GUImusic.loop=true;		
		GUImusic.volume=GUIVolume;
		GUImusic.panLevel=GUIPanLevel;
		GUImusic.Play();
		
		GUIjudge=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Setting GUIjudge stops the menu music for good, since nothing here restarts it.
		if(GUIjudge)
		{
			GUImusic.Stop();
			GUIjudge=false;
		}
	}
}
