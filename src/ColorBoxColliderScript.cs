/*
 * Places one coloured piece of a car when that piece is clicked. ColorBoxScript sets judge, and
 * Update spends one of the player's blocks of that colour against what the car still needs of it,
 * reports this to Controller and removes the piece. The car unlocks once its need for every colour
 * is zero. The static arrays are shared by all pieces and built once per run.
 */
using UnityEngine;

public class ColorBoxColliderScript : MonoBehaviour {
	
	static public bool judgeStatic=true;
	
	public int colorSum=6;
	
	static public int carNum;
	
	static public int[,] carAndCubeNum;
	
	static public bool[] carUnlock;
	
	static public int[] everyColorCubeNum;
	
	public bool judge;
	
	public int colorNum;
	
	public int cubeNum;
	// Use this for initialization
	
	void Start () {
		everyColorCubeNum=new int[Controller.GetCollectedBlock().Length];
		for(int i=0;i!=Controller.GetCollectedBlock().Length;i++)
		{
			everyColorCubeNum[i]=Controller.GetCollectedBlock()[i];
		}
	}
	
	void Awake () {
		if(judgeStatic)
		{
			// carUnlock has one slot more than cubeLen, and slot 0 starts unlocked.
			carUnlock=new bool[NewColorBoxMainScript.cubeLen+1];
			carAndCubeNum=new int[NewColorBoxMainScript.cubeLen,colorSum];
			for(int i=0;i!=NewColorBoxMainScript.cubeLen;i++)
			{
				for(int j=0;j!=colorSum;j++)
				{
					carAndCubeNum[i,j]=0;
				}
				
				carUnlock[i]=false;
			}
			
			carUnlock[0]=true;
			
			judgeStatic=false;
		}
		
	}
	
	void Update () {
		if(judge&&carNum!=0&&everyColorCubeNum!=null)
		{
			// carNum, colorNum and cubeNum are 1-based. With need 1 and 2 blocks held, both counts
			// drop, to 0 and 1.
			if(colorNum-1>=0&&carAndCubeNum[carNum-1,colorNum-1]>0&&everyColorCubeNum[colorNum-1]>0)
			{			
				NewColorBoxMainScript.carAndCube[carNum-1,cubeNum-1] =true;	
				carAndCubeNum[carNum-1,colorNum-1]-=1;	
				everyColorCubeNum[colorNum-1]-=1;
								
				Controller.UseBlock(colorNum-1);
				Controller.UnlockCarBlock(carNum,cubeNum-1);
				
				// Destroy takes effect after this frame's updates, so the unlock check below still
				// runs.
				Destroy(this.gameObject);
				
			}
	
			
			judge =false;
			
			// The car unlocks when its row in carAndCubeNum is all zeros, whether or not this
			// click placed a piece.
			bool t=true;
			for(int i=0;i!=colorSum;i++)
			{
				if(carAndCubeNum[carNum-1,i]!=0)
				{
					t=false;
					break;
				}	
			}	
			

			
			if(t)
			{
				Controller.UnLockCar(carNum);	
				
				carUnlock[carNum]=true;
			}
			
		}
	
}
}
