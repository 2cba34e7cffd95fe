/*
 * Downloads the image at url when the object starts and, if the request reports no error, applies
 * it as this renderer's main texture.
 */
using UnityEngine;
using System.Collections;

public class Advertisement : MonoBehaviour {

	public string url = "http://www.ads.example/Advertisement.png";
    	
    IEnumerator Start() {
		WWW www = new WWW(url);
		print(url);
		yield return www;
		print("fuck " + www.error);
		
		if (www.error == null)
			renderer.material.mainTexture = www.texture;
    }
	
	// Update is called once per frame
	void Update () {
	}
}
