/*
 * Animates a "Loading" label by adding one dot every half second; after three dots, the next tick
 * resets it to the bare word, and the loop runs for as long as the object lives.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loading : MonoBehaviour {

	SpriteText ptrText;
	int dotNum;

	void Awake()
	{
		ptrText = gameObject.GetComponent<SpriteText>();
		ptrText.Text = "Loading";
		dotNum = 0;

		StartCoroutine(StartLoading());
	}

	IEnumerator StartLoading()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			dotNum++;
			if(dotNum > 3)
			{
				dotNum = 0;
				ptrText.Text = "Loading";
			}
			else
			{
				ptrText.Text = ptrText.Text + ".";
			}
		}
	}
}
