// The host's handle on the engine stand-in (not Unity API): it does what Unity itself would do,
// building scenes, running frames and feeding input.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections;

namespace UnityEngine
{
	public static class StandIn
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
		static readonly Dictionary<Type, Dictionary<string, (MethodInfo method, bool takesArgs)>> messages = new Dictionary<Type, Dictionary<string, (MethodInfo, bool)>>();
		static readonly object[] layerZero = { 0 };
		static List<Action> nextActions = new List<Action>();
		internal static int lastId, loadIndex = -1;
		internal static bool inFrame, pastEndOfFrame, dirty;

		/// <summary>
		/// A builder creates every object of the scene; it runs when the scene loads.
		/// </summary>
		public static void RegisterScene(int index, string name, Action build) { scenes[index] = (name, build); }

		/// <summary>
		/// Build the prefab inactive (SetActive(false) before adding components, so no script wakes).
		/// Registering takes it out of the scene: it is kept across scene loads, gets no messages,
		/// and is marked active so its copies start active. Resources.Load(path) returns it.
		/// </summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			bool was = prefab.activeInHierarchy;
			prefab.isPrefab = true;
			prefab.active = true;
			if (was) Deactivate(prefab);
			prefabs[path] = prefab;
		}

		public static void SetLayerName(int layer, string name) { layers[name] = layer; }

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		public static void Run(float seconds) { Step((int)Math.Ceiling(seconds * 60f - 0.001f)); }

		/// <summary>
		/// The key is down (GetKeyDown and GetKey) during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }

		/// <summary>
		/// The key is held for the given seconds of frames, which this call runs.
		/// </summary>
		public static void HoldKey(KeyCode key, float seconds)
		{
			Input.pressed.Add(key);
			Input.held.Add(key);
			Step(Math.Max(1, (int)Math.Ceiling(seconds * 60f - 0.001f)));
			Input.held.Remove(key);
		}

		/// <summary>
		/// A finger touches the screen point during the next frame.
		/// </summary>
		public static void Touch(Vector2 position) { Input.pendingTouch = position; }

		public static void PauseApplication() { SendMessageToAll("OnApplicationPause", true); }

		public static void ResumeApplication() { SendMessageToAll("OnApplicationPause", false); }

		/// <summary>
		/// The scene's roots (kept objects included, hidden objects left out).
		/// </summary>
		public static List<GameObject> GetRootObjects() { return SceneRoots().FindAll(g => (g.hideFlags & HideFlags.HideInHierarchy) == 0); }

		static List<GameObject> SceneRoots() { return objects.FindAll(g => !g.isDestroyed && g.transform.parentTransform is null && !g.isPrefab); }

		/// <summary>
		/// Destroys everything (scene objects get OnDisable and OnDestroy) and clears scenes, prefabs, input, time, layer names and the
		/// stand-ins that keep state (for tests).
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject root in SceneRoots()) DestroyNow(root);
			foreach (GameObject g in objects)
			{
				g.isDestroyed = true;
				foreach (Component c in g.components) c.isDestroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			colliders.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			nextActions.Clear();
			scenes.Clear();
			prefabs.Clear();
			layers.Clear();
			Physics.contacts.Clear();
			loadIndex = -1;
			Time.now = 0;
			Time.frame = 0;
			Time.delta = 1f / 60f;
			Time.scale = 1f;
			Input.Reset();
			PlayerPrefs.cache = null;
			if (OnReset != null) OnReset();
		}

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
		internal static void RunNextFrame(Action action) { nextActions.Add(action); }

		/// <summary>
		/// Calls the named method (any access) with the arguments on every MonoBehaviour of every
		/// active scene object that has it, as PUN's callbacks reach them.
		/// </summary>
		internal static void SendMessageToAll(string methodName, params object[] args)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.gameObject.activeInHierarchy && !b.isDestroyed) Send(b, methodName, args);
			}
		}

		static void Frame()
		{
			Time.frame++;
			Time.delta = Time.scale / 60f;
			Time.now += Time.delta;
			Input.NextFrame();
			inFrame = true;
			pastEndOfFrame = false;
			List<Action> actions = nextActions;
			nextActions = new List<Action>();
			if (OnFrameStart != null) Guard(OnFrameStart);
			foreach (Action action in actions) Guard(action);
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.live || b.started || b.isDestroyed) continue;
				b.started = true;
				Send(b, "Start");
			}
			Phase("FixedUpdate", false);
			Physics.Step();
			Phase("Update", false);
			foreach (var call in invokes.FindAll(i => i.due <= Time.now + 1e-6))
			{
				if (invokes.Remove(call) && !call.owner.isDestroyed) Send(call.owner, call.method);
			}
			ResumeRoutines(false);
			Phase("LateUpdate", false);
			Phase("OnAnimatorIK", true);
			pastEndOfFrame = true;
			ResumeRoutines(true);
			for (int i = 0; i < destroys.Count; i++)
			{
				if (destroys[i].due > Time.now + 1e-6) continue;
				Object o = destroys[i].obj;
				destroys.RemoveAt(i--);
				DestroyNow(o);
			}
			if (loadIndex >= 0) LoadScene();
			if (dirty)
			{
				objects.RemoveAll(g => g.isDestroyed);
				behaviours.RemoveAll(b => b.isDestroyed);
				colliders.RemoveAll(c => c.isDestroyed);
				dirty = false;
			}
			inFrame = false;
		}

		static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				LogException(e);
			}
		}

		static void Phase(string message, bool ik)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.live || !b.started || b.isDestroyed || Message(b.GetType(), message).method == null) continue;
				if (!ik) Send(b, message);
				else if (b.GetComponent<Animator>() is Animator a && a.isEnabled) Send(b, message, layerZero);
			}
		}

		static void ResumeRoutines(bool endOfFrame)
		{
			foreach (Coroutine r in routines.ToArray())
			{
				if (r.done || r.stopped) continue;
				if (r.owner.isDestroyed) r.stopped = true;
				else if (endOfFrame ? r.kind == Coroutine.EndOfFrame && r.frame <= Time.frame
					: r.frame < Time.frame && (r.kind == Coroutine.NextFrame || r.kind == Coroutine.Seconds && Time.now >= r.until - 1e-6)) r.Resume();
			}
			routines.RemoveAll(r => r.done || r.stopped);
		}

		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine r in routines)
			{
				if (ReferenceEquals(r.owner, owner) && (name == null || r.name == name)) r.stopped = true;
			}
		}

		internal static void RequestLoad(int index)
		{
			if (scenes.ContainsKey(index)) loadIndex = index;
			else Debug.LogError("Scene with build index " + index + " couldn't be loaded");
		}

		static void LoadScene()
		{
			int index = loadIndex;
			loadIndex = -1;
			foreach (GameObject root in SceneRoots())
			{
				if (!root.kept && (root.hideFlags & HideFlags.DontSave) != HideFlags.DontSave) DestroyNow(root);
			}
			scenes[index].build();
			Console.WriteLine("Loaded scene " + index + " " + scenes[index].name);
		}

		internal static void ActiveChanged(GameObject g, bool was)
		{
			bool now = g.activeInHierarchy;
			if (now && !was) Activate(g);
			else if (was && !now) Deactivate(g);
		}

		/// <summary>
		/// Awake (once) then OnEnable on each component, object by object, parents first.
		/// </summary>
		static void Activate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (!g.activeInHierarchy) return;
				if (c is MonoBehaviour && !c.isDestroyed) Wake((MonoBehaviour)c);
				else if (c is AudioSource) ((AudioSource)c).Activate();
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
			}
		}

		static void Deactivate(GameObject g)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				StopRoutines((MonoBehaviour)c, null);
				if (c.live)
				{
					c.live = false;
					Send((MonoBehaviour)c, "OnDisable");
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				if (child.gameObject.active) Deactivate(child.gameObject);
			}
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.isEnabled && !b.live && !b.isDestroyed && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable");
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.isDestroyed) return;
			dirty = true;
			if (o is GameObject g)
			{
				if (g.dying) return;
				List<GameObject> all = new List<GameObject>();
				Collect(g, all);
				foreach (GameObject x in all) x.dying = true;
				foreach (GameObject x in all)
				{
					foreach (Component c in x.components.ToArray())
					{
						if (c is MonoBehaviour && c.live)
						{
							c.live = false;
							Send((MonoBehaviour)c, "OnDisable");
						}
					}
				}
				foreach (GameObject x in all)
				{
					foreach (Component c in x.components.ToArray())
					{
						if (c is MonoBehaviour && c.awoken && !c.isDestroyed) Send((MonoBehaviour)c, "OnDestroy");
					}
				}
				Transform parent = g.transform.parentTransform;
				if (parent is object) parent.children.Remove(g.transform);
				g.transform.parentTransform = null;
				foreach (GameObject x in all)
				{
					x.isDestroyed = true;
					foreach (Component c in x.components) c.isDestroyed = true;
				}
			}
			else if (o is Component c)
			{
				if (c is Transform) return;
				if (c is MonoBehaviour b)
				{
					if (b.live)
					{
						b.live = false;
						Send(b, "OnDisable");
					}
					if (b.awoken) Send(b, "OnDestroy");
				}
				c.attachedObject.components.Remove(c);
				c.isDestroyed = true;
			}
			else o.isDestroyed = true;
		}

		static void Collect(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (Transform child in g.transform.children) Collect(child.gameObject, all);
		}

		/// <summary>
		/// The message method of that name on the type or its bases (any access, the most derived), cached.
		/// </summary>
		static (MethodInfo method, bool takesArgs) Message(Type type, string name)
		{
			Dictionary<string, (MethodInfo, bool)> cache;
			if (!messages.TryGetValue(type, out cache)) messages[type] = cache = new Dictionary<string, (MethodInfo, bool)>();
			(MethodInfo method, bool takesArgs) found;
			if (cache.TryGetValue(name, out found)) return found;
			for (Type t = type; t != typeof(MonoBehaviour) && found.method == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name)
					{
						found = (m, m.GetParameters().Length > 0);
						break;
					}
				}
			}
			return cache[name] = found;
		}

		/// <summary>
		/// Calls the message if the behaviour has it; an IEnumerator it returns runs as a coroutine.
		/// </summary>
		internal static void Send(MonoBehaviour b, string name, params object[] args)
		{
			IEnumerator routine = Call(b, name, args) as IEnumerator;
			if (routine != null) b.Begin(routine, null);
		}

		internal static object Call(MonoBehaviour b, string name, params object[] args)
		{
			var message = Message(b.GetType(), name);
			if (message.method == null) return null;
			try
			{
				return message.method.Invoke(b, message.takesArgs ? args : null);
			}
			catch (Exception e)
			{
				LogException(e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}

		/// <summary>
		/// Prints a script's exception as Unity's console does: type, message and where it was thrown.
		/// </summary>
		internal static void LogException(Exception e)
		{
			string line = (e.StackTrace ?? string.Empty).Split('\n')[0].Trim();
			int at = line.IndexOf(" in ");
			if (at >= 0) line = line.Substring(0, at + 4) + System.IO.Path.GetFileName(line.Substring(at + 4));
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + line);
		}
	}
}
