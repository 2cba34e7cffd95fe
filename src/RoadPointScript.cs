/*
 * When a collider named "Body" leaves this trigger, records in WrongWayScript's static fields
 * which side it left by, along with this point's lane name and index.
 */
using UnityEngine;

public class RoadPointScript : MonoBehaviour {
	
	public string selectRoad ;
	public int number = 0;
	private void sendToWrongWayScript(bool front, bool behind,string roadName,int num)
	{
        WrongWayScript.front = front;
        WrongWayScript.behind = behind;
        WrongWayScript.currentSelectRoad = roadName;
        WrongWayScript.currentSelectNum = num;
	}
	void OnTriggerExit(Collider other)
	{
        if (other.gameObject.name == "Body")
        {
            // Positive local z means the body left ahead of the point along its forward axis; zero
            // or less counts as behind.
            float direction = gameObject.transform.InverseTransformPoint(other.gameObject.transform.position).z;
            
            if (direction > 0) //Front
            {
                sendToWrongWayScript(true, false, selectRoad, number);
            
                

            }
            else //Behind
            {                
                sendToWrongWayScript(false,true,selectRoad,number);
               
            }
        }
	}
}
