// Stand-in for Unity's engine (UnityEngine.Input): keys and touches that the host or a test sets;
// they hold for one frame and are cleared when the frame ends. There is no mouse here: its buttons
// are never down and its position stays at zero.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape, A, D, L, S, W, Y, UpArrow, DownArrow, RightArrow, LeftArrow, F12
	}
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonDown(int button) { return false; }

		/// <summary>The host and the tests: a key pressed for the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }
		public static void SetTouches(params Touch[] list) { touchList = list; }

		internal static void EndFrame() { keys.Clear(); touchList = new Touch[0]; }
	}
}
