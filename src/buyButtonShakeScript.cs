/*
 * Runs the same hop cycle as buttonShakeScript, but the hop progress t and the moving flag are
 * static, so all instances share them. Clearing stopShake cuts each leg short. A t of 10 or more
 * blocks new hops and holds the button at its start position every frame.
 */
using UnityEngine;
using System.Collections;

public class buyButtonShakeScript : MonoBehaviour {
	
	public float distance=50f;
	public float moveTime=1f;
	public float intervalTime=0.5f;
	
	public static bool moving;
	
	static public bool selectJudge;
	private Vector3 end;
	
	static private Vector3 start;
	
	static private bool judge=true;
	
	static public bool moveJudge=true;
	
	static public bool stopShake=true;
	
	static public  float t;
	
	public static bool moveIntervalJudge;

	
	IEnumerator MoveFromTo(Vector3 start, Vector3 end, float time)
	{	
		// A hop starts only when no instance is mid-hop and the shared t is below 10. During a hop
		// t stays close to the 0–1 range, so only a value of 10 or more set from outside stops
		// hops.
		if(moving == false&&t<10)
		{
			moving = true;
			
			t = 0.0f;										// time offset is reset
			// With stopShake false each loop exits at once, but the hop still waits out its frames
			// and clears moving at the end.
			while(t < 1.0f&&stopShake)										// while < 1.0
			{
				t += Time.deltaTime / 0.08f ;							// increment offset by the distance moved divided by the time desired			
				transform.position = Vector3.Lerp(start, end, t);	// lerp to the destination (t is from 0 to 1 so it works)
				yield return 0;									// wait for the next frame
			}
			
			t=0;
			while(t < 1.0f&&stopShake)
			{
				t += Time.deltaTime / 0.08f ;
				transform.position = Vector3.Lerp(end,start, t);
				yield return 0;
			}
			
			yield return 0;
			
			t = 0.0f;
			while(t < 1.0f&&stopShake)
			{
				t += Time.deltaTime / 0.08f ;
				transform.position = Vector3.Lerp(start, end, t);
				yield return 0;
			}
			
			t=0;
			while(t < 1.0f&&stopShake)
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
		 
		if(t>=10)
		{
			transform.position=start;
		}
		
	}

}
