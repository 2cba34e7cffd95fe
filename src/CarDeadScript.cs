/*
 * Ends the run when the car stays off the ground too long. Each frame it casts a ray straight down
 * from the object tagged "Car". A hit within distance, on an object not named like the car, counts
 * as grounded and resets airTime. Otherwise it marks WrongWayScript.dead and adds frame time until
 * airTime reaches time, then reports failure to LevelManager.
 */
using UnityEngine;

public class CarDeadScript : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares it; retry() and dead() clear it, which stops further
	/// airborne countdowns.
	/// </summary>
	public static bool judge = true;
	public float time = 0;
	private float airTime = 0;
	private GameObject car;
	private RaycastHit hit;
	public float distance = 100.0f;
	void find()
	{
	    if (!checkCar)
	    {
	        car = GameObject.FindGameObjectWithTag("Car");
	        if (car != null)
	        {
	            checkCar = true;
	        }
	        airTime = 0;
	    }
	}
	private bool checkCar = false;
	private GameObject levelManager;
	private LevelManager ptrLevelManager;
	void init()
	{
	    levelManager = GameObject.Find("LevelManager");
	    ptrLevelManager = levelManager.GetComponent<LevelManager>();
	    find();
	}
	void Start ()
	{
	    init();
	}
	
	public void retry()
	{
	    WrongWayScript.dead = true;
	    ptrLevelManager.Retry();
	    judge = false;
	    airTime = 0;
	}
	public void dead()
	{
	    WrongWayScript.dead = true;
	    ptrLevelManager.Fail();
	    judge = false;
	    airTime = 0;
	}
	void Update ()
	 {
	    if (car == null)
	    {
	        find();
	    }
	    if (car != null)
	    {
	        Debug.DrawRay(car.transform.position, -1 * Vector3.up * distance, Color.red);
	    }
	  if (car != null && Physics.Raycast(car.transform.position,-1 * Vector3.up, out hit, distance) && hit.transform.name != car.name)
	  {
	      WrongWayScript.dead = false;
	      airTime = 0;
	  }
	  else if(car != null && judge)
	  {
	      WrongWayScript.dead = true;
	       airTime += Time.deltaTime;
	       // With time left at 0, the first airborne frame fails the level.
	       if (airTime >= time)
	      {
	          dead();
	
	      }
     }
	}
}
