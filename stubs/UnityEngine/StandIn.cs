// The host's handle on the engine stand-in (not Unity API): it does what Unity itself would do,
// building scenes, running frames and feeding input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class StandIn
	{
		/// <summary>
		/// A builder creates every object of the scene; it runs when the scene loads.
		/// </summary>
		public static void RegisterScene(int index, string name, Action build) { throw new NotImplementedException(); }

		/// <summary>
		/// Build the prefab inactive (SetActive(false) before adding components, so no script wakes).
		/// Registering takes it out of the scene: it is kept across scene loads, gets no messages,
		/// and is marked active so its copies start active. Resources.Load(path) returns it.
		/// </summary>
		public static void RegisterPrefab(string path, GameObject prefab) { throw new NotImplementedException(); }

		public static void SetLayerName(int layer, string name) { throw new NotImplementedException(); }

		public static void Step(int frames = 1) { throw new NotImplementedException(); }

		public static void Run(float seconds) { throw new NotImplementedException(); }

		/// <summary>
		/// The key is down (GetKeyDown and GetKey) during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key) { throw new NotImplementedException(); }

		/// <summary>
		/// The key is held for the given seconds of frames, which this call runs.
		/// </summary>
		public static void HoldKey(KeyCode key, float seconds) { throw new NotImplementedException(); }

		/// <summary>
		/// A finger touches the screen point during the next frame.
		/// </summary>
		public static void Touch(Vector2 position) { throw new NotImplementedException(); }

		public static void PauseApplication() { throw new NotImplementedException(); }

		public static void ResumeApplication() { throw new NotImplementedException(); }

		/// <summary>
		/// "Root/Child/..." from a scene root, or a bare name found anywhere among active objects.
		/// </summary>
		public static GameObject Find(string path) { throw new NotImplementedException(); }

		/// <summary>
		/// The scene's roots (kept objects included, hidden objects left out).
		/// </summary>
		public static List<GameObject> GetRootObjects() { throw new NotImplementedException(); }

		/// <summary>
		/// Destroys everything and clears scenes, prefabs, input, time, layer names and the
		/// stand-ins that keep state (for tests).
		/// </summary>
		public static void Reset() { throw new NotImplementedException(); }

		/// <summary>
		/// Stand-ins of other products subscribe here to clear their state on Reset (Reset keeps
		/// the subscribers).
		/// </summary>
		internal static event Action OnReset;

		/// <summary>
		/// Raised at the start of each frame, before FixedUpdate: the Photon stand-in delivers its
		/// callbacks and sends view state here.
		/// </summary>
		internal static event Action OnFrameStart;

		/// <summary>
		/// Runs the action at the start of the next frame (after OnFrameStart), as a service's
		/// answer that arrives a frame later.
		/// </summary>
		internal static void RunNextFrame(Action action) { throw new NotImplementedException(); }

		/// <summary>
		/// Calls the named method (any access) with the arguments on every MonoBehaviour of every
		/// active scene object that has it, as PUN's callbacks reach them.
		/// </summary>
		internal static void SendMessageToAll(string methodName, params object[] args) { throw new NotImplementedException(); }
	}
}
