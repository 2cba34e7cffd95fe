/*
 * Grows the logo by 0.02 on each axis on hover and shrinks it by the same on exit, relative to its
 * current scale.
 */
using UnityEngine;

public class logoScaleScript : MonoBehaviour
{
	private Vector3 backUp;
	private float scaleNum = 0.02f;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnMouseEnter ()
	{
		transform.localScale = new Vector3 (transform.localScale.x + scaleNum, transform.localScale.y + scaleNum, transform.localScale.z + scaleNum);
	}

	void OnMouseExit ()
	{
		transform.localScale = new Vector3 (transform.localScale.x - scaleNum, transform.localScale.y - scaleNum, transform.localScale.z - scaleNum);
	}
}
