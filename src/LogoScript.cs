/*
 * Shows the logo for the country chosen in the flag picker, and opens that country's domain when
 * the logo button is pressed. Start clones the logo prefab named by XMlScript.crowds and keeps the
 * children whose names match the loaded countries, in XML order. It wires each kept button to
 * scriptWithMethodToInvoke by upper-cased name, hides them all and shows the one at
 * creatFlagButtonScript.displayNum. Update swaps the visible logo when the picker raises judge.
 */
using UnityEngine;

public class LogoScript : MonoBehaviour
{
	public static bool judge = false;
	private GameObject logo;
	public GameObject[] logos;
	private Transform[] logoButton;
	private Transform[] displaylogoButton;
	private int place;
	private int lastPlace;
	public static string countryName = string.Empty;
	public MonoBehaviour scriptWithMethodToInvoke;
	public GameObject bottom;
	private static GameObject backup;
	public static string link;

	void Start ()
	{
		judge = false;
		
		if (logos.Length > 0) {
			for (int i = 0; i != logos.Length; ++i) {
				if (logos [i].name == XMlScript.crowds) {
					logo = (GameObject)Object.Instantiate (logos [i], logos [i].transform.position, logos [i].transform.rotation);
					break;
				}
			}
			
			logoButton = logo.GetComponentsInChildren<Transform> ();
			displaylogoButton = new Transform[logoButton.Length];
			
			int n = 0;
			for (int i = 0; i < XMlScript.countryName.Length; ++i) {
				// Index 0 from GetComponentsInChildren is the clone's root, so matching starts at
				// 1.
				for (int j = 1; j != logoButton.Length; ++j) {
					if (logoButton [j].name == XMlScript.countryName [i]) {
						displaylogoButton [n] = logoButton [j];
						displaylogoButton [n].gameObject.AddComponent ("logoScaleScript");
						
						displaylogoButton [n].GetComponentInChildren<UIButton> ().scriptWithMethodToInvoke = scriptWithMethodToInvoke;
						// The method name is the upper-cased child name, e.g. en_uk calls EN_UK.
						displaylogoButton [n++].GetComponentInChildren<UIButton> ().methodToInvoke = logoButton [j].name.ToUpper ();
						break;
					}
				}
			}
			
			// Every kept logo is parked at one spot 100 units left of bottom, since only one is
			// shown at a time.
			for (int j = 0; j < n; ++j) {
				displaylogoButton [j].position = new Vector3 (bottom.transform.position.x - 100, bottom.transform.position.y, bottom.transform.position.z);
			}
			
			logo.SetActiveRecursively (false);
			
			if (n >= 0) {
				// displayNum indexes the kept logos as if the n-th logo were the n-th country,
				// which holds when every country has a logo child.
				displaylogoButton [creatFlagButtonScript.displayNum].active = true;
				backup = displaylogoButton [creatFlagButtonScript.displayNum].gameObject;
				lastPlace = creatFlagButtonScript.displayNum;
			}
			
		}
	}

	
	
	void Update ()
	{
		if (judge) {
			if (creatFlagButtonScript.displayNum != lastPlace) {
				// The shown logo follows the newly chosen country.
				backup.active = false;
				displaylogoButton [creatFlagButtonScript.displayNum].gameObject.active = true;
				backup = displaylogoButton [creatFlagButtonScript.displayNum].gameObject;
			}
			lastPlace = creatFlagButtonScript.displayNum;
			judge = false;
		}
		// Inside SelectPlay, bottom is forced active every frame; outside it, bottom is left
		// alone.
		if (UIPlusScript.currentStatus != "SelectPlay") {
			return;
		} else {
			bottom.active = true;
		}
	}
	
	void run (string countryName)
	{
		// Opens the chosen country's domain in a new browser window, as logoA10Script does.
		link = XMlScript.countryDomain [System.Array.IndexOf (XMlScript.countryName, countryName)];
		Application.ExternalEval ("window.open( '" + link + "')");
	}
	
	/// <summary>
	/// Each method below is a button target reached by name, and passes its lower-case country name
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
