using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Flashes the attached light in bursts, each with the thunder clip, then waits 8 to 20 seconds
/// before the next burst.
/// </summary>
public class AnimateLightScript : MonoBehaviour {

    public AudioClip thunderSound;          // the clip for the thunder sound
    private AudioSource thunderAudio;       // audio source component for thunder
    private int time;                       // timer for random thunder strikes

    // public variables
    public float duration = 1.0f;

    void Awake() {

        // add audio source
        thunderAudio = gameObject.AddComponent<AudioSource>();
        thunderAudio.loop = false;
	    thunderAudio.playOnAwake = false;
        thunderAudio.Stop();
        thunderAudio.clip = thunderSound;
        thunderAudio.volume = 0.3f;

        // set time to zero
        time = 0;

        // This loop runs for the object's lifetime, which is why Update is empty.
        StartCoroutine(Fade());
    }

    private void Update() {
    }

    // coroutine to do thunder
    IEnumerator Fade() {

        while(true) {

            // how many sets of thunder lightnings
            int time = UnityEngine.Random.Range(10, 30);
        
            // play the sound
            thunderAudio.Play();

            // flickering affects
            int i = 0;
            while (i < time) {
                // Cos of the step index is mapped into 0..1, so intensity jumps between bright and
                // dark. Step 0 gives 1, and step 3 gives about 0.005.
                float amplitude = Mathf.Cos(i) * 0.5f + 0.5f;
                light.intensity = amplitude;
                yield return new WaitForSeconds(UnityEngine.Random.Range(0.03f, 0.01f));
                i++;
            }

            // now more yield for audio to play
            light.intensity = 0;

            // wait until it plays reach end
            yield return new WaitForSeconds(5.0f);

            // stop the sound
            thunderAudio.Stop();

            // now wait some random seconds for thunder
            yield return new WaitForSeconds(UnityEngine.Random.Range(8, 20));

        }
    }
}
