/*
 * Holds the color cube groups and the on-screen collected block counts. Awake splits each cube
 * object into its transforms and, once per process, numbers every cube and tallies its colors into
 * ColorBoxColliderScript.carAndCubeNum. Combination lays one group out as a grid and destroys the
 * cubes that Controller marks with state 1 for car carNum+1. Update passes clicks to the hit cube
 * and refreshes the counts.
 */
using UnityEngine;

public class NewColorBoxMainScript : MonoBehaviour
{
	public int carNum;
	public static int currentCarNum = 0;
	public GameObject startPosition;
	public Transform[] cube;
	public Transform[][] cubes;
	public static bool judgeStatic = true;
	public static int maxCubeNum = 1;
	public static int cubeLen = 2;
	public int rowNum = 3;
	public int columnNum = 9;
	public static bool[,] carAndCube;
	public SpriteText text1;
	public SpriteText text2;
	public SpriteText text3;
	public SpriteText text4;
	public SpriteText text5;
	public SpriteText text6;

	public void Combination (Transform[] cubes)
	{
		if (cubes.Length != 0) {
			for (int i = 0; i != cubes.Length; ++i) {
				if (i != 0) {
					cubes [i].gameObject.AddComponent ("BoxCollider");
				}
			}
			
			// Element 0 is the group root, so the new collider on cube 1 sets the grid step for
			// all cubes.
			float sizeX = cubes [1].gameObject.GetComponent<BoxCollider> ().size.x;
			float sizeY = cubes [1].gameObject.GetComponent<BoxCollider> ().size.y;
			
			// Both steps use the root's x scale, e.g. width 1, root scale 2 and cube scale 0.5
			// give a step of 1.
			sizeX = Mathf.Abs (sizeX) * cubes [0].localScale.x * Mathf.Abs (cubes [1].localScale.x);
			sizeY = Mathf.Abs (sizeY) * cubes [0].localScale.x * Mathf.Abs (cubes [1].localScale.y);
			
			Vector3 positionX = startPosition.transform.position;
			Vector3 positionY = startPosition.transform.position;
			
			int num = 1;
			
			for (int i = 0; i != rowNum; ++i) {
				positionX = positionY;
				
				for (int j = 0; j != columnNum; ++j) {
					cubes [num].position = positionX;
					
					if (Controller.GetCarLockedBlockState (carNum + 1, num - 1) == 1) {
						Destroy (cubes [num].gameObject);
					}
					
					positionX.x += sizeX;
					num++;
					
					// Placement stops once every cube is placed, e.g. 21 transforms fill two rows
					// of 9 and two cells of the third.
					if (num == cubes.Length) {
						break;
					}
					
				}
				
				positionY.y += sizeY;
				
				if (num == cubes.Length) {
					break;
				}
			}
		}
	}

	public void displayColorNum ()
	{
		text1.Text = "" + Controller.GetCollectedBlock () [0];
		text2.Text = "" + Controller.GetCollectedBlock () [1];
		text3.Text = "" + Controller.GetCollectedBlock () [2];
		text4.Text = "" + Controller.GetCollectedBlock () [3];
		text5.Text = "" + Controller.GetCollectedBlock () [4];
		text6.Text = "" + Controller.GetCollectedBlock () [5];
	}

	void Awake ()
	{
		carNum = 0;
		cubeLen = cube.Length;
		cubes = new Transform[cubeLen][];
		for (int i = 0; i != cubeLen; ++i) {
			cubes [i] = cube [i].GetComponentsInChildren<Transform> ();
		}
		
		if (cubeLen > 0) {
			maxCubeNum = cubes [0].Length;
		}
		
		// judgeStatic is static and cleared below, so the tallies are not repeated when the scene
		// loads again.
		if (judgeStatic) {
			carAndCube = new bool[cubeLen, maxCubeNum];
			
			for (int i = 0; i != cubeLen; ++i) {
				for (int j = 1; j != maxCubeNum; ++j) {
					carAndCube [i, j] = false;
				}
			}
			
			int n = 1;
			
			for (int i = 0; i != cubeLen; ++i) {
				for (int j = 1; j != maxCubeNum; ++j) {
					// colorNum is 1-based: colorNum 3 adds one to column 2 of this group's row.
					int colorNum = cubes [i] [j].GetComponent<ColorBoxColliderScript> ().colorNum;
					ColorBoxColliderScript.carAndCubeNum [i, colorNum - 1]++;
					cubes [i] [j].GetComponent<ColorBoxColliderScript> ().cubeNum = n++;
				}
				
				n = 1;
			}
			
			judgeStatic = false;
		}
		
	}

	void Update ()
	{
		
		if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			
			// Only layer 12 colliders within 1000 units are hit.
			LayerMask mask = 1 << 12;
			
			if (Physics.Raycast (ray, out hit, 1000, mask)) {
				hit.transform.GetComponent<ColorBoxColliderScript> ().judge = true;
			}
		}
		
		if (currentCarNum > 0) {
			displayColorNum ();
		}
		
	}
	
}
