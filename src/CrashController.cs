using UnityEngine;

/// <summary>
/// Plays the car crash sound on any collision that has contact points.
/// </summary>
public class CrashController : MonoBehaviour {

	public SoundController sound;
	
	void OnCollisionEnter(Collision collInfo) {
		//check if the Collision was bigger then some contacts
		if( collInfo.contacts.Length > 0 ) {
			//play the sound of the crash
			sound.Crash();
		}
	}
}
