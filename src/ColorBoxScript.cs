/*
 * Lays the child pieces of cube out in a grid from startPosition, with columnNum pieces per row
 * going right and each new row placed higher. It gives every piece a BoxCollider and destroys any
 * piece that the shared cubeStatus marks as already placed. On each mouse-button release it
 * raycasts against layer 12 and flags the piece it hits for ColorBoxColliderScript.
 */
using UnityEngine;

public class ColorBoxScript : MonoBehaviour {
	
	public GameObject startPosition;
	public GameObject cube;	
	public int rowNum;
	public int columnNum;
	
	static public int carNum;
	
	Transform[] cubes;
	
	static public bool[] cubeStatus;
	
	static public bool staticJudge=true;
	// Use this for initialization
	void Awake () {
		
		// Index 0 is cube's own transform, so the pieces start at index 1, and cubeStatus has one
		// slot per piece.
		cubes=cube.GetComponentsInChildren<Transform>();
		
		if(cubes.Length!=0)
		{
			if(staticJudge)
			{
				cubeStatus =new bool[cubes.Length-1];
				for(int i=0;i!=cubes.Length;i++)
				{
					if(i!=0)
					{
						cubeStatus [i-1]=false;
					}
				}
				
				staticJudge=false;
			}
			
			for(int i=0;i!=cubes.Length;i++)
			{
				if(i!=0)
				{
					cubes[i].gameObject.AddComponent<BoxCollider>();
				}
			}
			
			// The grid step is the first piece's collider size, scaled by the parent's scale and
			// the piece's scale.
			float width=cubes[1].gameObject.GetComponent<BoxCollider>().size.x;
			float height=cubes[1].gameObject.GetComponent<BoxCollider>().size.y;
			
			width=Mathf.Abs(width)*(cubes[0].localScale.x)*(Mathf.Abs(cubes[1].localScale.x));
			height=Mathf.Abs(height)*(cubes[0].localScale.x)*(Mathf.Abs(cubes[1].localScale.y));
			
			Vector3 sum;		
			
			Vector3 hSum=startPosition.transform.position;
			
			int num=1;
			for(int i=0;i!=rowNum;i++)
			{
				sum=hSum;
			
				for(int j=0;j!=columnNum;j++)
				{
					cubes[num].position=sum;
					
					if(cubeStatus[num-1])
					{
						Destroy(cubes[num].gameObject);
					}
				
					sum.x+=width;
					num++;
					// Layout stops when the pieces run out: with 5 pieces and 3 columns, the rows
					// hold 3 and 2.
					if(num==cubes.Length){break;}
				}
				hSum.y+=height;
				
				if(num==cubes.Length){break;}
			}
		}


	}
	
	void Update () {
		
		if(Input.GetMouseButtonUp(0))
		{	
	        Ray r= Camera.main.ScreenPointToRay(Input.mousePosition);		
			RaycastHit ht;
			LayerMask m=1<<12;
		
			if(Physics.Raycast(r,out ht,1000f,m))
			{			
				ht.transform.GetComponent<ColorBoxColliderScript>().judge=true;			
			
			}		
	 }
	}

	
}
