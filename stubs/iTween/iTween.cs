// Stands in for the iTween animation package: MoveTo and LookTo really move or turn the object
// over the given time (scaled time), through an iTween component that removes itself on arrival.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One running tween on its object: a move along points, or a turn to a rotation.
/// Args: "time" (seconds, default 1), "easetype" ("linear"; any other eases in and out),
/// "oncomplete" (message sent to the object on arrival).
/// </summary>
public class iTween : MonoBehaviour
{
	bool look;
	Vector3[] points;
	Quaternion fromRotation, toRotation;
	float time = 1, elapsed;
	bool linear;
	string oncomplete;

	// Pairs of name, value.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// "looktarget": a Vector3 or a Transform.
	public static void LookTo(GameObject target, Hashtable args)
	{
		object at = args["looktarget"];
		Vector3 point = at is Transform ? ((Transform)at).position : (Vector3)at;
		iTween tween = Launch(target, args, true);
		tween.fromRotation = target.transform.rotation;
		tween.toRotation = Quaternion.LookRotation(point - target.transform.position);
	}

	// "position": a Vector3, or "path": a Vector3[] followed from where the object is.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		List<Vector3> points = new List<Vector3>();
		points.Add(target.transform.position);
		if (args.Contains("path"))
			points.AddRange((Vector3[])args["path"]);
		else
			points.Add((Vector3)args["position"]);
		Launch(target, args, false).points = points.ToArray();
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in Tweens(target))
			tween.End();
	}

	// The tweens on the object itself.
	static iTween[] Tweens(GameObject target)
	{
		return target.GetComponents<iTween>();
	}

	// A new tween replaces the running one of its kind.
	static iTween Launch(GameObject target, Hashtable args, bool look)
	{
		foreach (iTween old in Tweens(target))
			if (old.look == look)
				old.End();

		iTween tween = target.AddComponent<iTween>();
		tween.look = look;
		if (args.Contains("time"))
			tween.time = System.Convert.ToSingle(args["time"]);
		tween.linear = args.Contains("easetype") && args["easetype"].ToString() == "linear";
		tween.oncomplete = args["oncomplete"] as string;
		return tween;
	}

	void End()
	{
		if (!enabled)
			return;
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		float eased = linear ? t : 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);

		if (look)
			transform.rotation = Quaternion.Slerp(fromRotation, toRotation, eased);
		else
			transform.position = PointAt(eased);

		if (t < 1)
			return;
		End();
		if (!string.IsNullOrEmpty(oncomplete))
			gameObject.SendMessage(oncomplete, SendMessageOptions.DontRequireReceiver);
	}

	// The point at that fraction of the path's length.
	Vector3 PointAt(float fraction)
	{
		float length = 0;
		for (int i = 1; i < points.Length; i++)
			length += Vector3.Distance(points[i - 1], points[i]);

		float left = fraction * length;
		for (int i = 1; i < points.Length; i++)
		{
			float segment = Vector3.Distance(points[i - 1], points[i]);
			if (segment > 0 && left <= segment)
				return Vector3.Lerp(points[i - 1], points[i], left / segment);
			left -= segment;
		}
		return points[points.Length - 1];
	}
}
