/*
 * Draws editor-time links along a chain of waypoints named prefix_number. When show is set, it
 * recolours the next sibling and draws a line to it. It then copies show to that sibling, so
 * toggling one waypoint spreads down the chain over later gizmo passes.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class DrawLineToNext : MonoBehaviour
{
	public bool show = false;
	
	public void OnDrawGizmos()
	{
		
		if( ! Application.isPlaying )
		{
			
			color = renderer.sharedMaterial.color;
			
			string currentName = gameObject.name;
			int lastName = currentName.LastIndexOf("_");
			string preName = currentName.Substring(0, lastName);
			string nextName = currentName.Substring(lastName + 1);
			
			int next_1;
			if( int.TryParse(nextName, out next_1) )
			{
				++next_1;
				
				// For "Waypoint_4" this builds "Waypoint_5"; a suffix that is not an integer stops
				// the chain here.
				string name = preName + "_" + next_1;
				
				Transform target =  gameObject.transform.parent.FindChild(name);
				
				if( target != null )
				{
					if( show )
					{
						target.renderer.sharedMaterial.color = renderer.sharedMaterial.color;
						Debug.DrawLine(transform.position, target.position, color);
					}
					
					
					DrawLineToNext comp = target.gameObject.GetComponent<DrawLineToNext>();
					if( comp != null ) { comp.show = show; }
				}
			}
		}
	}
	
	
	AIDriverController aiDriverController;
	
	Color color = Color.cyan;
}
