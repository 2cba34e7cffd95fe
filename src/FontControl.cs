using UnityEngine;

/// <summary>
/// Shows one of 19 localized strings; language is 1-based.
/// </summary>
public class FontControl : MonoBehaviour
{
	private const int LANGUAGE_NUM = 19;
	public string[] content = new string[LANGUAGE_NUM];
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// An out-of-range language leaves the text unchanged.
		if(creatFlagButtonScript.language < 1 || creatFlagButtonScript.language > LANGUAGE_NUM)
			return;
		guiText.text = content[creatFlagButtonScript.language-1];
	}
}
