// Stand-in for the Unity engine: input as the host feeds it for each frame (keys, axes, tilt,
// touches from the bottom-left as on a device, and the frame's click in GUI coordinates).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, X, Y }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		public static HashSet<string> down = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static Vector2? click;

		public static bool GetKey(string name) { return held.Contains(name.ToLowerInvariant()) || down.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static float GetAxisRaw(string name) { return GetAxis(name); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
