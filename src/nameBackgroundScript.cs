/*
 * Scrolls this object up at 100 units per second until it reaches end. It then waits two seconds,
 * flags a title entry and loads the Transition scene, set to go on to newMenuMain.
 */
using UnityEngine;
using System.Collections;

public class nameBackgroundScript : MonoBehaviour {
	private float speed = 100f;
	public Transform end;
	// Use this for initialization
	void Start () {

	}

	IEnumerator jump () {
		yield return new WaitForSeconds (2);
		UIPlusScript.enterTitle = true;
		UIPlusScript.enterLevel = false;
		Transition.SetNextScene ("newMenuMain");
		Application.LoadLevel ("Transition");
	}
		// Update is called once per frame
		void Update () {
			if (transform.position.y < end.position.y) {
				transform.position = new Vector3(transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z);
			} else
				StartCoroutine (jump());

		}
	}
