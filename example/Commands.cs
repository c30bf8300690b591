/*
 * Reads command lines, splits them into words with Split and dispatches them in Do to simulated
 * input, frame stepping, reflection on scene objects or static types, and simulated game server
 * events through PhotonServer. Object paths are resolved by Find over the root objects; member
 * chains go through Member, Read and Write, with Refuse checked at every step, and text arguments
 * become typed values through Convert and Args. Each run line is echoed with "> ", results are
 * printed through Format, and any failure prints one "error:" line so the rest of the script still
 * runs. Setting Quit stops RunAll before the next line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs the example's commands, one a line (see README): input, frames, state and the game server.
/// </summary>
public class Commands
{
	/// <summary>
	/// Set by the "quit" command; RunAll checks it before reading each line, so input after it is
	/// left unread.
	/// </summary>
	public bool Quit;

	/// <summary>
	/// Includes non-public and static members so get, set, call and rpc can reach private fields
	/// and methods.
	/// </summary>
	const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	/// <summary>
	/// Reference loops are skipped, engine objects and delegates go through NameConverter, enums
	/// print as names, and every serialization error is marked handled so a member that throws is
	/// left out instead of failing Format.
	/// </summary>
	static readonly JsonSerializerSettings Json = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore, Converters = { new NameConverter(), new Newtonsoft.Json.Converters.StringEnumConverter() }, Error = (s, e) => e.ErrorContext.Handled = true };

	public void RunAll(TextReader reader)
	{
		string line;
		while (!Quit && (line = reader.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Runs one command line; an error prints one line.
	/// </summary>
	public void Run(string line)
	{
		List<string> a = Split(line);
		// Blank lines and lines whose first word starts with "#" return before the echo, so they
		// leave no output.
		if (a.Count == 0 || a[0].StartsWith("#")) return;
		Console.WriteLine("> " + line.Trim());
		try
		{
			Do(a);
		}
		catch (Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			// Reflection wraps exceptions from invoked members in TargetInvocationException; the
			// loop above unwraps them so the printed message is the invoked member's own.
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>
	/// UI input arrives at the start of a frame (one frame runs first, so two taps never share a
	/// frame); keys and touches are down during the next frame; outside calls run no frame.
	/// </summary>
	void Do(List<string> a)
	{
		switch (a[0])
		{
			case "click":
				StandIn.Step(1);
				// Active throws for hidden objects, so a button can be clicked only while it is
				// shown; its listeners run directly.
				Need<Button>(Active(Arg(a, 1))).onClick.Invoke();
				break;
			case "type":
				StandIn.Step(1);
				InputField field = Need<InputField>(Active(Arg(a, 1)));
				// Words after the path are joined with single spaces; quoting keeps extra spaces.
				// onEndEdit then gets the final text as if editing had finished.
				field.text = string.Join(" ", a.Skip(2));
				field.onEndEdit.Invoke(field.text);
				break;
			case "slide":
				StandIn.Step(1);
				Need<Slider>(Active(Arg(a, 1))).value = F(Arg(a, 2));
				break;
			case "key":
				StandIn.PressKey(Key(Arg(a, 1)));
				StandIn.Step(1);
				break;
			case "hold":
				StandIn.HoldKey(Key(Arg(a, 1)), F(Arg(a, 2)));
				break;
			case "touch":
				StandIn.Touch(new Vector2(F(Arg(a, 1)), F(Arg(a, 2))));
				StandIn.Step(1);
				break;
			case "pointer":
				StandIn.Step(1);
				Pointer(Arg(a, 1), Active(Arg(a, 2)));
				break;
			case "move":
				Transform moved = Find(Arg(a, 1)).transform;
				moved.position = new Vector3(F(Arg(a, 2)), F(Arg(a, 3)), F(Arg(a, 4)));
				// An optional sixth word sets only the yaw; x and z rotation are reset to zero.
				if (a.Count > 5) moved.eulerAngles = new Vector3(0f, F(a[5]), 0f);
				break;
			case "wait":
				StandIn.Run(F(Arg(a, 1)));
				break;
			case "show":
				// Without a path every root object's active tree is printed.
				Console.Write(Show(a.Count > 1 ? Find(a[1]) : null));
				break;
			case "get":
				Type found;
				// Example: "get DataManager DataManager.levels.0.levelName" finds the object
				// DataManager, takes its DataManager component, reads levels, indexes 0 through
				// IList and prints the name as plain text.
				Console.WriteLine(Format(Member(Arg(a, 1), Arg(a, 2).Split('.'), out found)));
				break;
			case "set":
				// The third word is converted to the type of the last member in the chain.
				Write(Arg(a, 1), Arg(a, 2).Split('.'), Arg(a, 3));
				break;
			case "call":
				object result = Call(Arg(a, 1), Arg(a, 2), a.Skip(3).ToList());
				// Void methods and null results print nothing.
				if (result != null) Console.WriteLine("-> " + Format(result));
				break;
			case "pause":
				StandIn.PauseApplication();
				break;
			case "resume":
				StandIn.ResumeApplication();
				break;
			case "net":
				Net(a);
				break;
			case "store":
				// Only "store error <code>" is accepted; the code is parsed as an int and passed
				// to StoreEvents.OnUnexpectedStoreError.
				if (Arg(a, 1) != "error") throw new Exception("unknown store command " + a[1]);
				Soomla.Store.StoreEvents.OnUnexpectedStoreError(int.Parse(Arg(a, 2)));
				break;
			case "quit":
				Quit = true;
				break;
			default:
				throw new Exception("unknown command " + a[0]);
		}
	}

	void Net(List<string> a)
	{
		switch (Arg(a, 1))
		{
			case "room":
				// The third word is upper-cased and the fourth parsed as an int; an optional fifth
				// int defaults to 8.
				PhotonServer.SetRoom(Arg(a, 2), Arg(a, 3).ToUpperInvariant(), int.Parse(Arg(a, 4)), a.Count > 5 ? int.Parse(a[5]) : 8);
				break;
			case "unroom":
				PhotonServer.RemoveRoom(Arg(a, 2));
				break;
			case "join":
				PhotonServer.Join(Arg(a, 2));
				break;
			case "leave":
				PhotonServer.Leave(Arg(a, 2));
				break;
			case "rpc":
				GameObject go = Find(Arg(a, 2));
				// Takes the first method, across all scripts on the object and any access, whose
				// name matches and which carries PunRPC (inherited attributes count).
				MethodInfo rpc = go.GetComponents<MonoBehaviour>().SelectMany(c => c.GetType().GetMethods(All)).FirstOrDefault(m => m.Name == Arg(a, 3) && m.IsDefined(typeof(PunRPC), true));
				if (rpc == null) throw new Exception("no RPC " + a[3] + " on " + a[2]);
				// Remaining words are converted to the RPC's parameter types; parameters with no
				// word get their default value.
				PhotonServer.ReceiveRpc(Need<PhotonView>(go), rpc.Name, Args(rpc.GetParameters(), a.Skip(4).ToList()));
				break;
			case "spawn":
				PhotonServer.Spawn(Arg(a, 2), Arg(a, 3), new Vector3(F(Arg(a, 4)), F(Arg(a, 5)), F(Arg(a, 6))), Quaternion.identity);
				break;
			case "relay":
				PhotonServer.Relay(Need<PhotonView>(Find(Arg(a, 2))), Need<PhotonView>(Find(Arg(a, 3))));
				break;
			default:
				throw new Exception("unknown net command " + a[1]);
		}
	}

	static void Pointer(string kind, GameObject go)
	{
		// The event data has no event system; kinds other than "enter" and "exit" call nothing.
		PointerEventData data = new PointerEventData(null);
		foreach (Component c in go.GetComponents<Component>())
		{
			if (kind == "enter" && c is IPointerEnterHandler) ((IPointerEnterHandler)c).OnPointerEnter(data);
			else if (kind == "exit" && c is IPointerExitHandler) ((IPointerExitHandler)c).OnPointerExit(data);
		}
	}

	/// <summary>
	/// "Root/Child/...": each name is looked for at any depth under the one before (the first
	/// anywhere); "Name[i]" takes the i-th match; a copy's "(Clone)" suffix may be left out. Active
	/// objects come first.
	/// </summary>
	public static GameObject Find(string path)
	{
		// Null means the first segment searches every root object rather than below earlier
		// matches.
		List<Transform> current = null;
		foreach (string part in path.Split('/'))
		{
			string name = part;
			int index = -1;
			int open = part.IndexOf('[');
			if (open > 0 && part.EndsWith("]"))
			{
				name = part.Substring(0, open);
				// "Item[2]" gives name "Item" and index 2; open must be above 0, so a segment
				// starting with "[" is taken as a plain name.
				index = int.Parse(part.Substring(open + 1, part.Length - open - 2));
			}
			List<Transform> found = new List<Transform>();
			if (current == null)
			{
				foreach (GameObject root in StandIn.GetRootObjects()) Collect(root.transform, name, found);
			}
			else
			{
				foreach (Transform t in current)
				{
					// Later segments search below each earlier match, not the match itself;
					// "CommonUIManager/TextCash" finds TextCash under TopBarView.
					foreach (Transform child in t) Collect(child, name, found);
				}
			}
			// Distinct removes objects collected twice when one match lies under another; the
			// stable sort puts active objects first while keeping hierarchy order.
			found = found.Distinct().OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1).ToList();
			if (index >= found.Count || found.Count == 0) throw new Exception("no object " + path);
			// Without an index all matches go on to the next segment; the final result is the
			// first, so an active object wins.
			current = index >= 0 ? new List<Transform> { found[index] } : found;
		}
		return current[0].gameObject;
	}

	static void Collect(Transform t, string name, List<Transform> found)
	{
		// Objects named with a "(Clone)" suffix also match the bare name.
		if (t.name == name || t.name == name + "(Clone)") found.Add(t);
		foreach (Transform child in t) Collect(child, name, found);
	}

	static GameObject Active(string path)
	{
		GameObject go = Find(path);
		if (!go.activeInHierarchy) throw new Exception(path + " is not active");
		return go;
	}

	static T Need<T>(GameObject go) where T : Component
	{
		T c = go.GetComponent<T>();
		if (c == null) throw new Exception(go.name + " has no " + typeof(T).Name);
		return c;
	}

	/// <summary>
	/// The component named (or "GameObject") on the object at path.
	/// </summary>
	static object Target(string path, string name, out Type type)
	{
		GameObject go = Find(path);
		// "GameObject" returns the object itself; other names take the first component whose type
		// or any base type has that simple or full name.
		object target = name == "GameObject" ? go : (object)go.GetComponents<Component>().FirstOrDefault(c => IsNamed(c.GetType(), name));
		if (target == null) throw new Exception(path + " has no " + name);
		type = target.GetType();
		return target;
	}

	/// <summary>
	/// The type named by the longest leading part of names (simple or full name), the game's and the
	/// engine's first.
	/// </summary>
	static Type StaticType(string[] names, out int used)
	{
		Assembly[] own = { typeof(DataManager).Assembly, typeof(GameObject).Assembly };
		// Ordering puts the game's and the engine's assemblies first, so FirstOrDefault picks
		// their types over same-named types elsewhere.
		Type[] types = AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => own.Contains(a) ? 0 : 1).SelectMany(SafeTypes).ToArray();
		// For names ["DataManager", "x", "y"] it tries "DataManager.x.y", then "DataManager.x",
		// then "DataManager"; used then tells Member where the member walk starts.
		for (used = names.Length; used > 0; used--)
		{
			string name = string.Join(".", names, 0, used);
			Type found = types.FirstOrDefault(t => t.FullName == name || t.Name == name);
			if (found != null) return found;
		}
		throw new Exception("no type " + names[0]);
	}

	static IEnumerable<Type> SafeTypes(Assembly assembly)
	{
		try
		{
			return assembly.GetTypes();
		}
		catch (ReflectionTypeLoadException e)
		{
			// Types that failed to load come back null and are dropped, so one broken assembly
			// does not stop the search.
			return e.Types.Where(t => t != null);
		}
	}

	static bool IsNamed(Type t, string name)
	{
		for (; t != null; t = t.BaseType)
		{
			if (t.Name == name || t.FullName == name) return true;
		}
		return false;
	}

	/// <summary>
	/// Follows "Component.member.member..." from the object at path, or "Type.member..." with path
	/// "static"; type is the type the next member is looked up on.
	/// </summary>
	static object Member(string path, string[] names, out Type type)
	{
		// For a component path names[0] named the component, so the walk starts at 1; a static
		// path starts after the words that named the type.
		int first = 1;
		object value = null;
		if (path == "static") type = StaticType(names, out first);
		else value = Target(path, names[0], out type);
		Refuse(type);
		for (int i = first; i < names.Length; i++)
		{
			// A null type means the previous member's value was null, so there is nothing to read
			// from.
			if (type == null) throw new Exception(names[i - 1] + " is null");
			value = Read(value, type, names[i]);
			// The next lookup uses the value's runtime type, so members declared only on a
			// subclass are reachable.
			type = value == null ? null : value.GetType();
			Refuse(type);
		}
		return value;
	}

	/// <summary>
	/// The store answers only the game's own calls: its types and the shop's link to it are not
	/// reachable from a command.
	/// </summary>
	static void Refuse(Type type)
	{
		// Called on the start type and after every step, so no chain can pass through a store type
		// or an IAPManager.
		if (type != null && (type.Namespace == "Soomla.Store" || typeof(IAPManager).IsAssignableFrom(type))) throw new Exception("the store is not reachable from a command");
	}

	/// <summary>
	/// Sets the last member of the chain (a field or property, any access) to the converted value.
	/// </summary>
	static void Write(string path, string[] names, string text)
	{
		Type type;
		// All but the last name are followed first; the last is then written on the resulting
		// object.
		object target = Member(path, names.Take(names.Length - 1).ToArray(), out type);
		string name = names[names.Length - 1];
		for (Type t = type; t != null; t = t.BaseType)
		{
			// DeclaredOnly with a walk up the base types finds private members of base classes,
			// which a single lookup with NonPublic does not return.
			FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
			// A field wins over a property of the same name on the same type.
			PropertyInfo p = f == null ? t.GetProperty(name, All | BindingFlags.DeclaredOnly) : null;
			if (f != null) f.SetValue(target, Convert(text, f.FieldType));
			else if (p != null) p.SetValue(target, Convert(text, p.PropertyType));
			else continue;
			return;
		}
		throw new Exception(name + " not found");
	}

	static object Read(object target, Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
			if (f != null) return f.GetValue(target);
			PropertyInfo p = t.GetProperty(name, All | BindingFlags.DeclaredOnly);
			if (p != null) return p.GetValue(target);
		}
		int index;
		// A number reads a list or array element, but only when no member has that name; an index
		// out of range throws.
		if (int.TryParse(name, out index) && target is System.Collections.IList) return ((System.Collections.IList)target)[index];
		throw new Exception(type.Name + " has no member " + name);
	}

	/// <summary>
	/// Calls a method (or invokes a delegate member) with the arguments converted to its parameter
	/// types; "Method<Type>" gives a generic method its type argument.
	/// </summary>
	static object Call(string path, string spec, List<string> args)
	{
		Type typeArgument = null;
		int open = spec.IndexOf('<');
		if (open > 0)
		{
			int used;
			// "GetComponent<Rigidbody>" takes the text between "<" and the last character as the
			// type name and leaves "GetComponent" as the method.
			typeArgument = StaticType(spec.Substring(open + 1, spec.Length - open - 2).Split('.'), out used);
			spec = spec.Substring(0, open);
		}
		string[] names = spec.Split('.');
		string method = names[names.Length - 1];
		Type type;
		object target = Member(path, names.Take(names.Length - 1).ToArray(), out type);
		if (type == null) throw new Exception("nothing to call " + method + " on");
		// With a type argument only generic method definitions are tried, without one only
		// non-generic methods.
		foreach (MethodInfo generic in type.GetMethods(All).Where(m => m.Name == method && m.IsGenericMethodDefinition == (typeArgument != null)))
		{
			MethodInfo m = typeArgument != null ? generic.MakeGenericMethod(typeArgument) : generic;
			ParameterInfo[] ps = m.GetParameters();
			// The first overload whose parameter count fits is invoked; a conversion failure
			// throws rather than trying the next overload. Static methods get a null target.
			if (args.Count <= ps.Length && args.Count >= ps.Count(p => !p.IsOptional)) return m.Invoke(m.IsStatic ? null : target, Args(ps, args));
		}
		// When no method fits, a member holding a delegate is invoked with arguments converted to
		// its Invoke parameters.
		Delegate d = Read(target, type, method) as Delegate;
		if (d == null) throw new Exception(type.Name + " has no method " + method + " taking " + args.Count + " arguments");
		return d.DynamicInvoke(Args(d.GetType().GetMethod("Invoke").GetParameters(), args));
	}

	static object[] Args(ParameterInfo[] ps, List<string> args)
	{
		object[] values = new object[ps.Length];
		// Parameters beyond the given words take their declared default value.
		for (int i = 0; i < ps.Length; i++) values[i] = i < args.Count ? Convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
		return values;
	}

	public static object Convert(string s, Type t)
	{
		// "null" gives null only for reference types.
		if (s == "null" && !t.IsValueType) return null;
		if (t == typeof(string) || t == typeof(object)) return s;
		// Enum names are matched ignoring case.
		if (t.IsEnum) return Enum.Parse(t, s, true);
		if (t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Vector2))
		{
			// "0,90,0" gives a Vector3, or for a Quaternion the rotation with those Euler angles;
			// a Vector2 uses the first two numbers.
			float[] v = s.Split(',').Select(F).ToArray();
			if (t == typeof(Vector2)) return new Vector2(v[0], v[1]);
			Vector3 vector = new Vector3(v[0], v[1], v[2]);
			return t == typeof(Vector3) ? (object)vector : Quaternion.Euler(vector);
		}
		if (t == typeof(GameObject)) return Find(s);
		if (typeof(Component).IsAssignableFrom(t)) return Find(s).GetComponent(t);
		// Invariant culture means "1.5" parses the same whatever the machine's locale.
		return System.Convert.ChangeType(s, t, Inv);
	}

	static float F(string s)
	{
		return float.Parse(s, Inv);
	}

	static KeyCode Key(string s)
	{
		return (KeyCode)Enum.Parse(typeof(KeyCode), s, true);
	}

	static string Arg(List<string> a, int i)
	{
		if (i >= a.Count) throw new Exception("missing argument " + i + " of " + a[0]);
		return a[i];
	}

	public static string Format(object v)
	{
		// Unity's bool conversion is false for destroyed engine objects, so they print "null"
		// rather than a name.
		if (v is UnityEngine.Object) return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "null";
		if (v == null) return "null";
		if (v is string) return (string)v;
		if (v is bool) return (bool)v ? "true" : "false";
		// Primitives and enums print with invariant culture: 1.5f as "1.5", an enum as its name.
		if (v is IFormattable && v.GetType().IsPrimitive || v is Enum) return ((IFormattable)v).ToString(null, Inv);
		return JsonConvert.SerializeObject(v, Json);
	}

	/// <summary>
	/// The active tree under go (all roots when null), with texts, input fields, sliders, partly
	/// filled images and buttons.
	/// </summary>
	public static string Show(GameObject go)
	{
		StringBuilder sb = new StringBuilder();
		// An inactive object gets only this header, because the tree walk skips inactive objects.
		if (go != null && !go.activeInHierarchy) sb.Append(go.name).Append(" (inactive)\n");
		foreach (GameObject root in go != null ? new List<GameObject> { go } : StandIn.GetRootObjects()) Show(root.transform, 0, sb);
		return sb.ToString();
	}

	static void Show(Transform t, int depth, StringBuilder sb)
	{
		if (!t.gameObject.activeInHierarchy) return;
		sb.Append(' ', depth * 2).Append(t.name);
		Text text = t.GetComponent<Text>();
		// Newlines are escaped so each object stays on one output line.
		if (text != null) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
		InputField field = t.GetComponent<InputField>();
		if (field != null) sb.Append(" [input \"").Append(field.text).Append("\"]");
		Slider slider = t.GetComponent<Slider>();
		if (slider != null) sb.Append(" [slider ").Append(slider.value.ToString("0.00", Inv)).Append(']');
		Image image = t.GetComponent<Image>();
		// Images are marked only when partly filled; a full image prints nothing extra.
		if (image != null && image.fillAmount < 1f) sb.Append(" [fill ").Append(image.fillAmount.ToString("0.00", Inv)).Append(']');
		if (t.GetComponent<Button>() != null) sb.Append(" [button]");
		sb.Append('\n');
		foreach (Transform child in t) Show(child, depth + 1, sb);
	}

	/// <summary>
	/// Splits on spaces; double quotes group words, a backslash escapes the next character.
	/// </summary>
	public static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			// A backslash escapes only inside quotes; outside it is kept as an ordinary character.
			if (c == '\\' && quoted && i + 1 < line.Length) c = line[++i];
			else if (c == '"')
			{
				quoted = !quoted;
				// A quote starts a word even with nothing after it, so "" yields an empty
				// argument.
				if (word == null) word = new StringBuilder();
				continue;
			}
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				// Unquoted whitespace ends a word: 'type Field "a b" c' gives "type", "Field", "a
				// b" and "c".
				if (word != null) words.Add(word.ToString());
				word = null;
				continue;
			}
			(word = word ?? new StringBuilder()).Append(c);
		}
		if (word != null) words.Add(word.ToString());
		return words;
	}

	/// <summary>
	/// Engine objects print as their names in JSON.
	/// </summary>
	class NameConverter : JsonConverter
	{
		/// <summary>
		/// Delegates are taken too, and since they are not engine objects WriteJson writes them as
		/// null.
		/// </summary>
		public override bool CanConvert(Type t) { return typeof(UnityEngine.Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t); }
		public override void WriteJson(JsonWriter w, object v, JsonSerializer s) { w.WriteValue(v is UnityEngine.Object && (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : null); }
		/// <summary>
		/// The converter is used only for writing; reading always gives null.
		/// </summary>
		public override object ReadJson(JsonReader r, Type t, object v, JsonSerializer s) { return null; }
	}
}
