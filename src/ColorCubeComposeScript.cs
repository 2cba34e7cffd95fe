/*
 * Lays out each cube group in turn, advancing carNum, then shows the collected block counts.
 */
using UnityEngine;

public class ColorCubeComposeScript : MonoBehaviour
{
	public NewColorBoxMainScript colorCube;

	void Awake ()
	{
		for (int i = 0; i != NewColorBoxMainScript.cubeLen; ++i) {
			colorCube.Combination (colorCube.cubes [i]);
			colorCube.carNum++;
		}
		
		colorCube.displayColorNum ();
	}
}
