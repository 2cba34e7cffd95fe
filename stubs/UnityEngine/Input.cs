// Stands in for the Unity engine's Input and KeyCode. The host sets keys and the mouse (not part of
// Unity); a change shows as GetKeyDown/GetKeyUp in the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), now = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static bool[] mouseHeld = new bool[3], mouseNow = new bool[3], mouseBefore = new bool[3];

		public static Vector3 mousePosition { get; private set; }

		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetMouseButton(int button, bool down) { mouseHeld[button] = down; }
		public static void SetMousePosition(Vector3 screenPoint) { mousePosition = screenPoint; }

		internal static void NextFrame()
		{
			before = now;
			now = new HashSet<KeyCode>(held);
			mouseBefore = mouseNow;
			mouseNow = (bool[])mouseHeld.Clone();
		}

		public static bool GetKey(KeyCode key) { return now.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return now.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !now.Contains(key) && before.Contains(key); }

		public static bool GetMouseButton(int button) { return mouseNow[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseNow[button] && !mouseBefore[button]; }
		public static bool GetMouseButtonUp(int button) { return !mouseNow[button] && mouseBefore[button]; }

		/// <summary>"Horizontal" from Left/Right and A/D, "Vertical" from Up/Down and W/S: -1, 0 or 1.</summary>
		public static float GetAxis(string axisName)
		{
			// The value jumps straight to -1, 0 or 1 without Unity's smoothing by sensitivity and
			// gravity; an unknown axis logs an error and gives 0, where Unity throws an
			// ArgumentException.
			if (axisName == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical") return Axis(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
			Debug.LogError("Input Axis " + axisName + " is not setup.");
			return 0;
		}

		static float Axis(KeyCode plus, KeyCode plus2, KeyCode minus, KeyCode minus2)
		{
			return (GetKey(plus) || GetKey(plus2) ? 1 : 0) - (GetKey(minus) || GetKey(minus2) ? 1 : 0);
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl,
	}
}
