/*
 * When a collider named Body enters the trigger, this turns off the object's collider and all
 * child renderers and spawns separateObjectPrefab at its pose. ResetObject undoes this and
 * destroys the spawned copy, but only after a hit.
 */
using UnityEngine;

public class CrashedObject : MonoBehaviour {

	public GameObject separateObjectPrefab;
	private bool hasHitted;
	private GameObject separateObject;

	private void OnTriggerEnter(Collider col)
	{	
		if (col.name != "Body")
			return;

		hasHitted = true;

		collider.enabled = false;
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in renderers)
			r.enabled = false;

		if (separateObject == null)
		{
			//生成碎片对象
			separateObject = (GameObject)Instantiate(separateObjectPrefab, transform.position, transform.rotation);
		}
	}

	public void ResetObject()
	{
		if (!hasHitted)
			return;

		hasHitted = false;

		collider.enabled = true;
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in renderers)
			r.enabled = true;

		// Once destroyed, the field compares equal to null, so the next hit spawns a new copy.
		Destroy(separateObject);
	}
}
