/*
 * Fetches country.xml into XMlScript.sourceXml while the newMenuMain level streams, shows the
 * stream progress on scene0, and loads newMenuMain once both are done.
 */
using UnityEngine;
using System.Collections;

public class sceneprogressBarScript : MonoBehaviour
{
	private bool xmlLoadJudge=false;
	private WWW www;
	private string url;
	
	public UIProgressBar scene0;

	public IEnumerator xmlLoading ()
	{
		// Web player builds read the file beside the data folder; other builds read it from UI
		// under the data folder as a file URL.
		if (Application.isWebPlayer) {
			url=Application.dataPath+"/country.xml";
		} else {
			url="file:///"+Application.dataPath+"/UI/country.xml";
		}
		
		www = new WWW (url);
		
		while (!www.isDone) {
			yield return new WaitForSeconds (0.1f);
		}
		
		if (www.isDone) {
			string sourceXML = www.text;
			XMlScript.sourceXml = sourceXML;
			xmlLoadJudge = true;
		}
	}

	void Start ()
	{
		StartCoroutine (xmlLoading ());
	}

	void Update ()
	{
		// Both the full stream and the parsed text are needed before the level loads.
		if (Application.GetStreamProgressForLevel ("newMenuMain") == 1 && xmlLoadJudge) {
			scene0.Value = Application.GetStreamProgressForLevel("newMenuMain");
			Application.LoadLevel("newMenuMain");
		} else if (Application.GetStreamProgressForLevel ("newMenuMain") < 1) {
			scene0.Value = Application.GetStreamProgressForLevel("newMenuMain");
		}
		
	}
}
