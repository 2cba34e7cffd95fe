/*
 * Pins this object near the top-left corner of the GUICamera's orthographic view, 15 units in from
 * the left edge and 12 down from the top.
 */
using UnityEngine;

public class AudioPosControl : MonoBehaviour {

	void Start () {
        float orthographicSize = GameObject.Find("GUICamera").GetComponent<Camera>().orthographicSize;
        float screenWidthToSize = orthographicSize * Screen.width / Screen.height;

        this.transform.localPosition = new Vector3(-screenWidthToSize + 15, orthographicSize - 12, 100);
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
