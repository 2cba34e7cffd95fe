/*
 * Warns the player when the car faces against the order of the road points and forces a retry
 * after three seconds of it. init() numbers the points under the normal, left and right roots as
 * lanes "1", "2" and "3". Each RoadPointScript then reports its lane, its index and the exit side
 * into the statics here. On every frame where dead is false, the car's forward vector is compared
 * with the segment it occupies. recordCheckPoint() and initFromCheckPoint() save and restore this
 * state.
 */
using UnityEngine;

public class WrongWayScript : MonoBehaviour
{
	public GameObject normal;
	public GameObject right;
	public GameObject left;
	private bool checkCar = false;
	private GameObject car;
	
	/// <summary>
	/// Which side of point currentSelectNum the car last left by; front selects the segment to
	/// index + 1, behind the segment to index − 1.
	/// </summary>
	public static bool behind=false, front = false;
	public static string currentSelectRoad;
	public static int currentSelectNum;
	
	/// <summary>
	/// Copies of the four tracking fields, taken by recordCheckPoint() and restored by
	/// initFromCheckPoint().
	/// </summary>
	public static bool front_CheckPoint, behind_CheckPoint;
	public static string currentSelectRoad_CheckPoint;
	public static int currentSelectNum_CheckPoint;
	
    private Transform[] normals;
    private Transform[] rights;
    private Transform[] lefts;
    
   
	
	void findCar()
	{
		if (checkCar && car != null)
		{
			checkCar = true;
		}
		else
        {
			car = GameObject.FindGameObjectWithTag("Car");
        }
	}
	
	/// <summary>
	/// CarDeadScript sets this while the car is airborne or has failed and clears it while
	/// grounded; while it is true, Update skips the angle check and hides the warning.
	/// </summary>
	public static bool dead;
	public Transform wrongWayText;
	
    /// <summary>
    /// Set back to 0 whenever a check finds the car facing the right way, so only an unbroken run
    /// of wrong-way frames reaches the limit in Update.
    /// </summary>
    public float wrongWayTime = 0; // Sum of wrong-way time before a retry


	/// <summary>
	/// Restores the saved lane state, hides the warning and clears dead, so checks resume from
	/// where the car was when the checkpoint was recorded.
	/// </summary>
	public void initFromCheckPoint()
	{
		wrongWayTime = 0;
		
		wrongWayText.gameObject.SetActiveRecursively(false);
		
		currentSelectRoad = currentSelectRoad_CheckPoint;
		currentSelectNum = currentSelectNum_CheckPoint;
		
		front = front_CheckPoint;
		behind = behind_CheckPoint;
		
		dead = false;
	}
	
	public void recordCheckPoint()
	{
		currentSelectRoad_CheckPoint = currentSelectRoad;
		currentSelectNum_CheckPoint = currentSelectNum;
		
		front_CheckPoint = front;
		behind_CheckPoint = behind;
	}

    /// <summary>
    /// Gives each point its array index as number and the lane name; RoadPointScript reports both
    /// back, so _front and _behind know which array and slot to use.
    /// </summary>
    void initRoadPoint(string name, Transform[] s)
    {
        for (int j = 0, size = s.Length; j != size; ++j)
        {
            s[j].GetComponent<RoadPointScript>().number = j;
            s[j].GetComponent<RoadPointScript>().selectRoad = name;
        }
    }

    /// <summary>
    /// Collects in two passes, first counting and then filling, every Transform under head, head
    /// included, whose name contains name as a substring. They keep the order
    /// GetComponentsInChildren returns, and that order becomes the point numbering. The incoming s
    /// is only overwritten.
    /// </summary>
    Transform[] assort(Transform head,Transform[] s,string name)
    {
        int j = 0;
        //find all road  like  roadpoint find all road name include road- +number
        Transform[] allRoad = head.GetComponentsInChildren<Transform>();
        
        for (int i = 0; i != allRoad.Length; ++i)
        {
            if (allRoad[i].name.Contains(name)) //road include road
            {
                ++j;
            }
        }
        s = new Transform[j];
        j = 0;
        for (int i = 0; i != allRoad.Length; ++i)
        {
            if (allRoad[i].name.Contains(name)) //road normal
            {
                s[j++] = allRoad[i];
            }
        }
        return s;
    }
    
    /// <summary>
    /// Resets all tracking to a no-road-yet state (index −1, no side), so nothing is judged until a
    /// road point is passed. It then numbers each assigned lane root and places the warning text.
    /// </summary>
    public void init()
    {
		wrongWayTime = 0;
		dead = false;
		checkCar = false;
		currentSelectRoad = null;
		currentSelectNum = -1;
		
		front = false;
		behind = false;
		
		currentSelectRoad_CheckPoint = null;
		currentSelectNum_CheckPoint = -1;
		
		front_CheckPoint = false;
		behind_CheckPoint = false;
    	
		if( normal != null ){
	    
        	normals = assort(normal.transform, normals, "roadPoint");
        	initRoadPoint("1", normals);
        }
        
       	if( left != null ){
        
	        lefts = assort(left.transform, lefts, "roadPointL");
	        initRoadPoint("2", lefts);
        }
        
        if( right != null ){
        
	        rights = assort(right.transform, rights, "roadPointR");
	        initRoadPoint("3", rights);
        }
        
    	//set wrongway message on screen
    	if( wrongWayText != null ){
    	
			GameObject uiCameraObject = GameObject.Find ("UICamera");
			
			Camera uiCamera = uiCameraObject.camera;
			
			// Screen y starts at the bottom, so +75 puts the text 75 pixels above the screen
			// centre.
			Vector3 target = uiCamera.ScreenToWorldPoint(new Vector3(uiCamera.GetScreenWidth()/2, uiCamera.GetScreenHeight()/2 +75, wrongWayText.position.z));
			
			// The depth is then replaced so the text sits 100 units further along world z than the
			// UI camera.
			target.z = uiCameraObject.transform.position.z +100;
			
			wrongWayText.position = target;
			
			wrongWayText.gameObject.SetActiveRecursively(false);
		}
    }
    void Start ()
    {
        init();
    }
    
    /// <summary>
    /// Returns the angle in degrees, from the dot product divided by the product of the lengths.
    /// Rounding just outside [−1, 1] is clamped. For example, (0,0,1) and (0,0,−5) give −5/5 = −1,
    /// which is 180°. A zero-length vector gives NaN, and the &lt; 80 test then treats it as the
    /// right way.
    /// </summary>
    float calculateAngle(Vector3 from,Vector3 to)
    {
        float numerator = from.x * to.x + from.y * to.y + from.z * to.z;
        float denominator = from.x * from.x + from.y * from.y + from.z * from.z;
        denominator = Mathf.Sqrt(denominator);

        float denominator2 = to.x * to.x + to.y * to.y + to.z * to.z;
        denominator2 = Mathf.Sqrt(denominator2);

        float up = numerator / (denominator * denominator2);
        if (up < -1 && up > -2)
        {
            up = -1;
        }
        else if (up > 1 && up < 2)
        {
            up = 1;
        }
        float angle = Mathf.Acos(up) * 180 / Mathf.PI;
        return angle;
    }
    
    //business logic 
    void judgeWrongWay(Transform[] s,Vector3 s1,Vector3 s2)
    {
    	Vector3 forward = car.transform.forward;
        
        // In both callers this points from the later point back to the earlier one, against the
        // road order, flattened to the ground plane; the car's forward keeps its y.
        Vector3 top = s1 -s2;
        top.y = 0; //only contain x,z axis
        
        float angle = calculateAngle(forward, top);

        // Facing within 80° of that backward direction is wrong way; driving along the road gives
        // about 180°.
        if (angle < 80) //wrong way
        {
            wrongWayTime += Time.deltaTime; //to sum wrongWay time
            
            Debug.Log(wrongWayTime);
            wrongWayText.gameObject.SetActiveRecursively(true);
        }
        else
        {
            wrongWayTime = 0;
            
            wrongWayText.gameObject.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// True only when s exists and num is a valid index into it.
    /// </summary>
    bool judgeArray(Transform[] s,int num)
    {
    	if( s == null ) return false;
    	
    	if( ( num < s.Length ) && ( num >= 0 ) ) return true;
    	return false;
    }
    /// <summary>
    /// For a car that left its point on the front side, the segment runs from point i to i + 1 in
    /// the lane named by currentSelectRoad; past the lane's last point nothing is checked.
    /// </summary>
    void _front()
    {
    	int i = currentSelectNum; //current
		int j = currentSelectNum + 1; //front
		
		if (currentSelectRoad == "1")
		{
		    if (judgeArray(normals, j))
		    {
		        judgeWrongWay(normals, normals[i].position, normals[j].position);
		    }
		}
		else if(currentSelectRoad == "2")
		{
		    if (judgeArray(lefts, j))
		    {
		        judgeWrongWay(lefts, lefts[i].position, lefts[j].position);
		    }
		}
		else if(currentSelectRoad == "3")
		{
		    if (judgeArray(rights, j))
		    {
		        judgeWrongWay(rights, rights[i].position, rights[j].position);
		    }
		}
    }
    /// <summary>
    /// The mirror of _front for a car that left behind point i: the segment runs from i − 1 to i,
    /// so at index 0 nothing is checked.
    /// </summary>
    void _behind()
    {
    	int i = currentSelectNum; //current
		int j = currentSelectNum-1; //behind
        if (currentSelectRoad == "1")
        {
            if (judgeArray(normals, j))
            {
                judgeWrongWay(normals, normals[j].position, normals[i].position);
            }
        }
        else if(currentSelectRoad == "2")
        {
            if (judgeArray(lefts, j))
            {
                judgeWrongWay(lefts, lefts[j].position, lefts[i].position);
            }
        }
        else if(currentSelectRoad == "3")
        {
            if (judgeArray(rights, j))
            {
                judgeWrongWay(rights, rights[j].position, rights[i].position);
            }
        }
    }
    
    /// <summary>
    /// front wins if both flags are set; with neither set, as after init(), nothing is judged.
    /// </summary>
    void checkBetweenAngle()
    {
	    findCar();
	    
	    if (car == null) return;
	    
	    if (front)
	    {
	       _front();
	    }
	    else if (behind)
	    {
	        _behind();
	    }
    }
    void Update ()
    {
    	// Three seconds of continuous wrong-way facing makes the CarDeadScript on this object
    	// retry. retry() also sets dead, so the checks below stop until init or initFromCheckPoint
    	// clears it.
    	if (wrongWayTime >= 3)
        {
            gameObject.GetComponent<CarDeadScript>().retry();
            wrongWayText.gameObject.SetActiveRecursively(false);
        }
        
        if (!dead)
        {
        	
        	checkBetweenAngle();
        	
        }
        else
        {
        	
        	//clear text message
        	if (wrongWayText != null)
        	{
        	wrongWayText.gameObject.SetActiveRecursively(false);
        	}
        }
    }
}
