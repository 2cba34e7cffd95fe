using UnityEngine;

public class ColorBoxMainScript: MonoBehaviour {
	
	static public int[] colorCube;
	
	static public int currentColorCubeNum=-1;
	static public GameObject currentCube;
	
	private GameObject beforeCube;
	private int beforeColorCubeNum=-1;
	
	static public bool revocation=false;
	
	
	public int num;
	static public int Num;
	public int cubeNum;
	static public int CubeNum;
	static public int carNum;
	// Use this for initialization
	
	void Awake () {
		// The static copies take the values of whichever instance runs Awake last.
		CubeNum=cubeNum;
		Num=num;
		
		// Every one of the nine colours starts with 3 blocks each time Awake runs.
		colorCube=new int[9];

		for(int i=0;i!=9;i++)
		{
			colorCube[i]=3;
		}	
		
	}	
	
	// Update is called once per frame
	void Update () {
		// Undo restores only the most recent pick, putting its block back and re-enabling its
		// object.
		if(revocation)
		{
			if(beforeCube!=null&&beforeColorCubeNum!=-1)
			{
					CubeNum+=1;
					colorCube[beforeColorCubeNum]+=1;
					
					beforeCube.SetActiveRecursively(true);				
					
					beforeColorCubeNum=-1;
			
					currentCube=null;
			}
			// A request with no pick to undo is dropped, so it cannot undo a later pick.
			revocation=false;
		}
		
		if(currentCube!=null&&currentColorCubeNum!=-1)
		{			
 			CubeNum-=1;		
			print(CubeNum);			

			// The previous pick is destroyed once a new one is confirmed, so only one step can
			// ever be undone.
			if(beforeCube!=null&&beforeColorCubeNum!=-1)
			{
                Destroy(beforeCube);
						
			}
			
			beforeColorCubeNum=currentColorCubeNum;
			beforeCube=currentCube;
			
			colorCube[currentColorCubeNum]-=1;			
						
			currentCube=null;		
			currentColorCubeNum=-1;	
		}
	}
}
