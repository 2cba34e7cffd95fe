// Stands in for the Unity engine's Camera (perspective and orthographic projection) and Screen.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>The game window's size in pixels.</summary>
	public static class Screen
	{
		public static int width = 960;
		public static int height = 600;
	}

	/// <summary>Looks along its transform's forward; screen points are pixels from the bottom-left, z = distance.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;

		public float pixelWidth { get { return Screen.width; } }
		public float pixelHeight { get { return Screen.height; } }
		public float aspect { get { return pixelWidth / pixelHeight; } }
		public float GetScreenWidth() { return Screen.width; }
		public float GetScreenHeight() { return Screen.height; }

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Live())
					if (c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		/// <summary>Enabled cameras on active objects.</summary>
		internal static List<Camera> Live()
		{
			List<Camera> list = new List<Camera>();
			foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
				if (c.enabled && c.gameObject.active) list.Add(c);
			return list;
		}

		// Half the view's height at distance z from the camera.
		float HalfHeight(float z)
		{
			return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(p.z), w = h * aspect;
			return new Vector3((p.x / w + 1) * 0.5f * pixelWidth, (p.y / h + 1) * 0.5f * pixelHeight, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z), w = h * aspect;
			Vector3 p = new Vector3((position.x / pixelWidth * 2 - 1) * w, (position.y / pixelHeight * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * p;
		}

		/// <summary>From the near plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
		}
	}
}
