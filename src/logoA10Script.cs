/*
 * Opens a fixed web page in a new browser window through ExternalEval.
 */
using UnityEngine;


public class logoA10Script : MonoBehaviour
{

	public void linkEVTENIX(){
				string url;

				url = "http://www.gameportal.example/";
			
				string exec = "window.open( '" + url + "')";
				Application.ExternalEval(exec);

	}
}
