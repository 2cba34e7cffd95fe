/*
 * Parses the country XML that the loading scene stored in sourceXml, and fills the static
 * countryName, countryLanguage and countryDomain arrays for the group named by crowd. Other
 * scripts read the three arrays by shared index, and countryNum tells how many entries are valid,
 * up to the 100 slots.
 */
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

public class XMlScript : MonoBehaviour
{
	public string crowd;
	public static string crowds;
	public XmlDocument xml;
	public static string sourceXml;
	public static string[] countryName = new string[100];
	public static string[] countryDomain = new string[100];
	public static string[] countryLanguage = new string[100];
	public static int countryNum = 0;

	public void Awake ()
	{
		crowds = crowd;
		countryNum = 0;
		xml = new XmlDocument ();
		
		// sourceXml must be set before this Awake runs; it is read through a stream with comments
		// skipped.
		byte[] b = Encoding.Default.GetBytes (sourceXml);
		MemoryStream ms = new MemoryStream (b);
		
		XmlReaderSettings settings = new XmlReaderSettings ();
		settings.IgnoreComments = true;
		XmlReader reader = XmlReader.Create (ms, settings);
		
		xml.Load (reader);
		
		XmlNode root = xml.SelectSingleNode ("data");
		
		XmlNodeList adNodeList = root.ChildNodes;
		
		// Each child of data is a group; only the one tagged crowd adds its children, and the loop
		// stops after it.
		foreach (XmlNode node1 in adNodeList) {
			XmlElement ele1 = (XmlElement)node1;
			XmlNodeList childNodeList1 = ele1.ChildNodes;
			foreach (XmlNode node2 in childNodeList1) {
				XmlElement ele2 = (XmlElement)node2;
				
				if (ele1.Name == crowd) {
					countryName [countryNum] = ele2.GetAttribute ("name");
					countryLanguage [countryNum] = ele2.GetAttribute ("language");
					countryDomain [countryNum++] = ele2.GetAttribute ("domain");
				}
			}
			if (ele1.Name == crowd) {
				break;
			}
		}
		
		reader.Close ();
		ms.Close ();
	}

	public void Start ()
	{
	}
	
}
