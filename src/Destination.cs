/*
 * Hides its own renderer. 0.2 seconds after the object named Body enters its trigger, it calls
 * Pass on the LevelManager object's LevelManager component, if both exist.
 */
using System.Collections;
using UnityEngine;

public class Destination : MonoBehaviour 
{
	void Start ()
    {
        renderer.enabled = false;
	}

    // show pass ui and count scores
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.name != "Body")
            yield break;

        GameObject levelManager = GameObject.Find("LevelManager");
        if (levelManager == null)
            yield break;

        LevelManager ptrLevelManager = levelManager.GetComponent<LevelManager>();
        if (ptrLevelManager == null)
            yield break;

        yield return new WaitForSeconds(0.2f);
        ptrLevelManager.Pass();
    }
}
