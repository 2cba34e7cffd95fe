// Stands in for iTween's path and event components: named node lists, and an event that moves
// its object along one of them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named list of world points, registered by name when it wakes.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void Awake()
	{
		paths[pathName] = this;
	}

	// The nodes of a registered path.
	public static Vector3[] GetPath(string name)
	{
		return paths[name].nodes.ToArray();
	}
}

/// <summary>
/// Play() moves this object along the path named newPath in `time` seconds; on arrival the
/// object gets the message named by `complete`, if any.
/// </summary>
public class iTweenEvent : MonoBehaviour
{
	public static string complete = "";

	public string newPath = "";
	public float time = 2;

	public void Play()
	{
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(newPath), "time", time, "oncomplete", complete));
	}
}
