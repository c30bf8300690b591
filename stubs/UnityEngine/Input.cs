// Stand-in for Unity's UnityEngine.Input, KeyCode and Touch (the engine is not available here).
// The host sets the state through StandIn.
using System.Collections.Generic;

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
		Moved
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		internal static Vector2? pendingTouch;
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool touching;
		static Touch touch;
		static Vector3 mouse;

		/// <summary>
		/// Takes the keys pressed and the touch given since the last frame for this frame.
		/// </summary>
		internal static void NextFrame()
		{
			HashSet<KeyCode> last = down;
			down = pressed;
			pressed = last;
			pressed.Clear();
			bool wasTouching = touching;
			touching = pendingTouch.HasValue;
			if (touching)
			{
				Vector2 position = pendingTouch.Value;
				touch.deltaPosition = wasTouching ? position - touch.position : Vector2.zero;
				touch.phase = wasTouching ? TouchPhase.Moved : TouchPhase.Began;
				touch.position = position;
				mouse = position;
			}
			pendingTouch = null;
		}

		internal static void Reset()
		{
			pressed.Clear();
			held.Clear();
			down.Clear();
			pendingTouch = null;
			touching = false;
			touch = new Touch();
			mouse = Vector3.zero;
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return down.Contains(key) || held.Contains(key); }

		/// <summary>
		/// "Horizontal" from the right/left arrows or D/A, "Vertical" from the up/down arrows or W/S.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal") return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical") return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
			return 0f;
		}

		static float Axis(KeyCode a, KeyCode b) { return GetKey(a) || GetKey(b) ? 1f : 0f; }

		/// <summary>
		/// A touch drives the left mouse button, as on a phone.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && touching; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touching && touch.phase == TouchPhase.Began; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touching ? 1 : 0; } }
		public static Touch GetTouch(int index) { return touch; }
	}
}
