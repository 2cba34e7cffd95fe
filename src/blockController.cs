using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a hit sound on collision, then destroys this object 5 seconds later.
/// </summary>
public class blockController : MonoBehaviour {

	public AudioClip blockClip;
	private AudioSource blockAudio;
	public float blockVolume = 1.0f;

	// Use this for initialization
	void Start () {
		blockAudio = gameObject.AddComponent<AudioSource>();
		blockAudio.loop = false;
		blockAudio.playOnAwake = false;
		blockAudio.Stop();
		
		// A larger minDistance keeps the 3D sound at full volume out to 5 units.
		blockAudio.minDistance = 5;
	}
	
	void Crash () {
	
		if(blockAudio!=null)
		{
			blockAudio.PlayOneShot(blockClip, blockVolume);
		}
		// Every collision starts another timer, but only the first Destroy is needed.
		StartCoroutine(WaitForDestroy());
	}

	IEnumerator WaitForDestroy()
	{
		yield return new WaitForSeconds(5);
		Destroy(gameObject);
	}

	void OnCollisionEnter(Collision collInfo) {
		//check if the Collision was bigger then some contacts
		if( collInfo.contacts.Length > 0 ) {
			//play the sound of the crash
			this.Crash();
		}
	}
}
