/*
 * Spins its object about its own vertical axis at 50 degrees per second.
 */
using UnityEngine;
using System.Collections;

public class Rotate : MonoBehaviour {
	public int carNum;

	IEnumerator wait(){
		yield return new WaitForSeconds(0.3f);
	}

	void Update(){
		gameObject.transform.RotateAround(transform.position,Vector3.up,50*Time.deltaTime);
	}
}
