/*
 * Makes a button hop. After intervalTime it moves up by distance and back down twice, each leg
 * lasting about 0.08 seconds, and the cycle repeats after moveTime. The start position is static
 * and taken from the first instance, so every instance starts from it. moveJudge restarts the
 * cycle from that start.
 */
using UnityEngine;
using System.Collections;

public class buttonShakeScript : MonoBehaviour {
	
	public float distance=50f;
	public float moveTime=1f;
	public float intervalTime=0.5f;
	
	private bool moving;
	
	static public bool selectJudge;
	private Vector3 end;
	
	static private Vector3 start;
	
	static private bool judge=true;
	
	static public bool moveJudge=true;
	
	
	IEnumerator MoveFromTo(Vector3 start, Vector3 end, float time)
	{	
		if(moving == false)
		{
			moving = true;
			
			float t = 0.0f;										// time offset is reset
			while(t < 1.0f)										// while < 1.0
			{
				// t reaches 1 after 0.08 seconds whatever the time argument is, about 5 frames at
				// 60 fps. Lerp clamps the overshoot past 1.
				t += Time.deltaTime / 0.08f ;							// increment offset by the distance moved divided by the time desired			
				transform.position = Vector3.Lerp(start, end, t);	// lerp to the destination (t is from 0 to 1 so it works)
				yield return 0;									// wait for the next frame
			}
			
			t=0;
			while(t < 1.0f)
			{
				t += Time.deltaTime / 0.08f ;
				transform.position = Vector3.Lerp(end,start, t);
				yield return 0;
			}
			
			yield return 0;
			
			t = 0.0f;
			while(t < 1.0f)
			{
				t += Time.deltaTime / 0.08f ;
				transform.position = Vector3.Lerp(start, end, t);
				yield return 0;
			}
			
			t=0;
			while(t < 1.0f)
			{
				t += Time.deltaTime / 0.08f;
				transform.position = Vector3.Lerp(end,start, t);
				yield return 0;
			}
			moving = false;											// end by resetting bool
		}
	}
	
	IEnumerator moveInterval()
	{
		yield return new WaitForSeconds(intervalTime);
		
		// Each round starts the next one, so the cycle runs for as long as the object stays
		// active.
		StartCoroutine(MoveFromTo(this.transform.position,end,moveTime));
		
		yield return new WaitForSeconds(moveTime);
		
		StartCoroutine(moveInterval());
	}
	
	void Start () {		
		if(judge)
		{
			start=new Vector3(transform.position.x,transform.position.y,transform.position.z);			
			judge=false;
		}
		transform.position=start;
		
		end=new Vector3(transform.position.x,transform.position.y+distance,transform.position.z);
	
	} 
	
	void Update () {
		if(moveJudge)
		{
			transform.position=start;
			StartCoroutine(moveInterval());		
			moveJudge=false;
		}
		else
		{
			// moving is cleared on every frame that has no new request, so it does not hold back a
			// later hop.
			moving=false;
		}
		
	}

}
