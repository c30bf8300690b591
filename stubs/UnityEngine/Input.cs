// Stand-in for Unity's UnityEngine.Input, KeyCode and Touch (the engine is not available here).
// The host sets the state through StandIn.
using System;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		LeftShift = 304,
		Mouse0 = 323
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { throw new NotImplementedException(); }
		public static bool GetKey(KeyCode key) { throw new NotImplementedException(); }
		public static float GetAxis(string axisName) { throw new NotImplementedException(); }
		public static bool GetMouseButton(int button) { throw new NotImplementedException(); }
		public static bool GetMouseButtonDown(int button) { throw new NotImplementedException(); }
		public static Vector3 mousePosition { get { throw new NotImplementedException(); } }
		public static int touchCount { get { throw new NotImplementedException(); } }
		public static Touch GetTouch(int index) { throw new NotImplementedException(); }
	}
}
