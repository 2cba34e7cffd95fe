/*
 * Builds the country picker: one button per country from XMlScript, each with its flag and a short
 * name label, arranged in two columns and hidden until flagScript asks for them. Start matches
 * flag children to countries in XML order, clones the button and label templates, and publishes
 * the current choice to LogoScript and flagScript through their static fields. Update shows or
 * hides the picker on request and hides it outside SelectPlay. A button press reaches a
 * per-country method, which calls run to store displayNum and language.
 */
using System;
using UnityEngine;

public class creatFlagButtonScript : MonoBehaviour
{
	public Transform flag;
	private Transform[] flags;
	private GameObject[] displayFlags;
	public GameObject button;
	private GameObject[] buttons;
	public static int displayNum = 0;
	private int countryNum;
	public float distance = 50;
	public float rightDistance = 50;
	private bool judgeOdd = false;
	public GameObject countryName;
	private GameObject[] countryNames;
	public static string backupCountryName;
	public static int language;
	public static int buttonDisplay = 0;
	public GameObject moreGame;
	
	void Start ()
	{		
		countryNum = XMlScript.countryNum;
		
		displayFlags = new GameObject[countryNum + 1];
		countryNames = new GameObject[countryNum];
		
		flags = flag.gameObject.GetComponentsInChildren<Transform> ();
		for (int i = 0; i != countryNum; ++i) {
			// m starts at 1 to skip the flag parent itself.
			for (int m = 1; m < flags.Length; ++m) {
				if (flags [m].name == XMlScript.countryName [i]) {
					displayFlags [i] = flags [m].gameObject;
					countryNames [i] = (GameObject)(UnityEngine.Object.Instantiate (countryName, countryName.transform.position, countryName.transform.rotation));
					// The label shows "us" and "uk" for en_us and en_uk, and the raw name
					// otherwise; run repeats this rule.
					if (XMlScript.countryName [i] == "en_us") {
						countryNames [i].GetComponentInChildren<SpriteText> ().Text = "us";
					} else if (XMlScript.countryName [i] == "en_uk") {
						countryNames [i].GetComponentInChildren<SpriteText> ().Text = "uk";
					} else {
						countryNames [i].GetComponentInChildren<SpriteText> ().Text = XMlScript.countryName [i];
					}
					countryNames [i].active = false;
					break;
				}
			}
		}
		
		
		// An odd count gets one extra, disabled button so both columns are equal, e.g. 5 countries
		// give 6 buttons, 3 per column.
		if (countryNum % 2 != 0) {
			judgeOdd = true;
			countryNum++;
		}
		
		Vector3 old = button.transform.position;
		
		buttons = new GameObject[countryNum];
		for (int i = 0; i < countryNum; ++i) {
			if (i == 0) {
				buttons [i] = button;
			} else {
				buttons [i] = (GameObject)Instantiate (button, new Vector3 (old.x, old.y, old.z), button.transform.rotation);
			}
			
			// The padding button is disabled and gets no method, and the loop ends on it.
			if (judgeOdd && i + 1 == countryNum) {
				buttons [i].GetComponentInChildren<UIButton> ().controlIsEnabled = false;
				break;
			}
			buttons [i].GetComponentInChildren<UIButton> ().methodToInvoke = XMlScript.countryName [i].ToUpper ();
		}
		
		// The first half forms the left column, each button distance above the one before.
		for (int i = 0; i < countryNum / 2; ++i) {
			if (i != 0) {
				buttons [i].transform.position = new Vector3 (buttons [i - 1].transform.position.x, buttons [i - 1].transform.position.y + distance, buttons [i - 1].transform.position.z);
			}
		}
		
		// The second half mirrors the first at rightDistance to the right, e.g. with 6 buttons j
		// runs 3 to 5 against k 0 to 2.
		int j = countryNum - countryNum / 2;
		int k = 0;
		while (j < countryNum) {
			buttons [j].transform.position = new Vector3 (buttons [k].transform.position.x + rightDistance, buttons [k].transform.position.y, buttons [k].transform.position.z);
			++j;
			++k;
		}
		
		for (int i = 0; i != countryNum; ++i) {
			if (judgeOdd && i + 1 == countryNum) {
				break;
			}
			// Each flag sits 5 units right of its button and 0.5 further in z, and its label sits
			// 12 units left of the flag.
			displayFlags [i].transform.position = new Vector3 (buttons [i].transform.position.x + 5, buttons [i].transform.position.y, buttons [i].transform.position.z + 0.5f);
			countryNames [i].transform.position = new Vector3 (displayFlags [i].transform.position.x - 12, displayFlags [i].transform.position.y, displayFlags [i].transform.position.z);
		}
		
		for (int i = 0; i != countryNum; ++i) {
			
			buttons [i].active = false;
		}
		// When UIPlusScript.enter is true the label keeps the last chosen name; otherwise it shows
		// the first country.
		if (UIPlusScript.enter == true) {
			countryName.GetComponentInChildren<SpriteText> ().Text = backupCountryName;
		} else if (displayFlags [0].name == "en_us") {
			countryName.GetComponentInChildren<SpriteText> ().Text = "us";
		} else if (displayFlags [0].name == "en_uk") {
			countryName.GetComponentInChildren<SpriteText> ().Text = "uk";
		} else {
			countryName.GetComponentInChildren<SpriteText> ().Text = displayFlags [0].name;
		}
		backupCountryName = countryName.GetComponentInChildren<SpriteText> ().Text;
		LogoScript.countryName = displayFlags [displayNum].name;
		if (!UIPlusScript.enter) {
			// language is reset to the first country only on a fresh entry, so an earlier choice
			// survives.
			language = int.Parse (XMlScript.countryLanguage [0]);
		}
		LogoScript.judge = true;
		flagScript.countryMaterial = displayFlags [displayNum].renderer.material;
		flagScript.judge = true;
		flag.gameObject.SetActiveRecursively (false);
	}
	
	void Update ()
	{
		// buttonDisplay is a one-shot request from flagScript: 1 shows the picker, 2 hides it, and
		// either is reset to 0.
		if (buttonDisplay == 1) {
			for (int i = 0; i != countryNum; ++i) {
				buttons [i].active = true;
				if (judgeOdd && i + 1 == countryNum) {
					buttons [i].GetComponentInChildren<UIButton> ().controlIsEnabled = false;
					break;
				}
				displayFlags [i].active = true;
				countryNames [i].active = true;
			}
			buttonDisplay = 0;
		} else if (buttonDisplay == 2) {
			for (int i = 0; i != countryNum; ++i) {
				buttons [i].active = false;
				if (judgeOdd && i + 1 == countryNum) {
					break;
				}
				displayFlags [i].active = false;
				countryNames [i].active = false;
			}
			buttonDisplay = 0;
		}
		
		// Outside SelectPlay everything is hidden every frame; inside it only the label and
		// moreGame are shown, and the buttons keep their state.
		if (UIPlusScript.currentStatus != "SelectPlay") {
			
			flag.gameObject.SetActiveRecursively (false);
			countryName.active = false;
			foreach (GameObject button in buttons) {
				button.active = false;
			}
			
			for (int i = 0; i != countryNames.Length; ++i) {
				countryNames [i].active = false;
			}
			moreGame.SetActiveRecursively (false);
		} else {
			moreGame.SetActiveRecursively (true);
			countryName.active = true;
		}
	}
	
	void run (string _countryName)
	{
		int i = 0;
		
		for (; i != countryNum; i++) {
			if (displayFlags [i].name == _countryName) {
				break;
			}
		}
		displayNum = i;
		// language is parsed as an integer, so a non-numeric language attribute throws here.
		language = int.Parse (XMlScript.countryLanguage [displayNum]);
		
		if (_countryName == "en_us") {
			countryName.GetComponentInChildren<SpriteText> ().Text = "us";
		} else if (_countryName == "en_uk") {
			countryName.GetComponentInChildren<SpriteText> ().Text = "uk";
		} else {
			countryName.GetComponentInChildren<SpriteText> ().Text = _countryName;
		}
		
		// The raised judge flags make flagScript and LogoScript apply the new material and logo on
		// their next Update.
		backupCountryName = countryName.GetComponentInChildren<SpriteText> ().Text;
		flagScript.countryMaterial = displayFlags [i].renderer.material;
		flagScript.judge = true;
		LogoScript.countryName = _countryName;
		LogoScript.judge = true;
	}
	
	/// <summary>
	/// Each method below matches a button's methodToInvoke and passes its lower-case country name
	/// to run.
	/// </summary>
	public void ARG ()
	{
		run ("arg");
	}
	
	public void MX ()
	{
		run ("mx");
	}
	
	public void AR ()
	{
		run ("ar");
	}
	
	public void BR ()
	{
		run ("br");
	}
	
	public void CN ()
	{
		run ("cn");
	}
	
	public void DE ()
	{
		run ("de");
	}
	
	public void ES ()
	{
		run ("es");
	}
	
	public void FR ()
	{
		run ("fr");
	}
	
	public void ID ()
	{
		run ("id");
	}
	
	public void IN ()
	{
		run ("in");
	}
	
	public void IT ()
	{
		run ("it");
	}
	
	public void JP ()
	{
		run ("jp");
	}
	
	public void NL ()
	{
		run ("nl");
	}
	
	public void PL ()
	{
		run ("pl");
	}
	
	public void PT ()
	{
		run ("pt");
	}
	
	public void RU ()
	{
		run ("ru");
	}
	
	public void SE ()
	{
		run ("se");
	}
	
	public void EN_UK ()
	{
		run ("en_uk");
	}
	
	public void EN_US ()
	{
		run ("en_us");
	}
	
	public void CL ()
	{
		run ("cl");
	}
	
	public void CO ()
	{
		run ("co");
	}
	
	public void VE ()
	{
		run ("ve");
	}
	
	public void PE ()
	{
		run ("pe");
	}
	
	public void UA ()
	{
		run ("ua");
	}
	
	public void TR ()
	{
		run ("tr");
	}
}
