/*
 * Spins each word back to its stored rest angle. StartRotate turns word i away by 90*i plus a
 * random multiple of 10, e.g. word 2 with 30 turns 210 degrees. Update then turns it back 10
 * degrees per frame, 21 frames here.
 */
using UnityEngine;

public class wordRotate : MonoBehaviour {
void initRotate(){
	BKAngle=new Vector3[word.Length];
	for(int i=0;i<word.Length;i++)
	{
	BKAngle[i]=word[i].eulerAngles;
	}
	
	initFlag=true;
}


public Transform[] word;
	int[] angle;
	Vector3[] BKAngle;
	bool startRotate=false;
	
	public void StartRotate(){
		if(!initFlag) initRotate();
		angle=new int[word.Length];
		for(int i=0;i<word.Length;i++){
			angle[i]=90*i+(int)Mathf.Floor(Random.value*10)*10;

			word[i].eulerAngles=BKAngle[i];
			word[i].Rotate(angle[i],0,0);

		}
		startRotate=true;	
	}
	bool initFlag;
	void Update () {
		if(startRotate){
			for(int i=0;i<angle.Length;i++){
				if(angle[i]!=0){
				word[i].Rotate(-10,0,0);
				angle[i]-=10;}
			}
		}
	}
}
