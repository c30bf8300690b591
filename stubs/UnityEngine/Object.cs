// Stand-in for Unity's UnityEngine.Object (the engine is not available here).
// A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public HideFlags hideFlags;

		internal bool isDestroyed;

		public static Object Instantiate(Object original) { return Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (obj is object) StandIn.destroys.Add((obj, Time.now + t)); }
		public static void DestroyImmediate(Object obj) { if (obj is object) StandIn.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (g != null) g.transform.root.gameObject.kept = true;
		}

		static readonly object Keep = new object();
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		/// <summary>
		/// Copies the whole hierarchy of a GameObject (or of a component's object); the copy is a new root.
		/// </summary>
		static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source is null)
			{
				// A shallow copy, so reference fields are shared with the original; Unity instead
				// copies an asset such as a ScriptableObject through its serialized data, so its
				// lists and nested serializable objects are new.
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Transform)
				{
					Transform a = (Transform)pair.Key, b = (Transform)pair.Value;
					b.localPosition = a.localPosition;
					b.localRotation = a.localRotation;
					b.localScale = a.localScale;
				}
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, false);
			}
			if (position.HasValue)
			{
				root.transform.localPosition = position.Value;
				root.transform.localRotation = rotation;
			}
			root.name = source.name + "(Clone)";
			root.SetActive(source.active);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name);
			g.active = false;
			g.tag = source.tag;
			g.layer = source.layer;
			g.hideFlags = source.hideFlags;
			map[source] = g;
			foreach (Component c in source.components)
			{
				if (c.isDestroyed) continue;
				if (c is RectTransform) g.ReplaceTransform(new RectTransform());
				map[c] = c is Transform ? g.transform : g.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject copy = CloneTree(child.gameObject, map);
				copy.transform.parentTransform = g.transform;
				g.transform.children.Add(copy.transform);
				copy.active = child.gameObject.active;
			}
			return g;
		}

		/// <summary>
		/// The serialized fields of a type and its bases, down to the engine's own bookkeeping.
		/// </summary>
		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] fields;
			if (fieldCache.TryGetValue(type, out fields)) return fields;
			List<FieldInfo> found = new List<FieldInfo>();
			for (Type t = type; t != typeof(Component) && t != typeof(Transform) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields are copied too, unlike Unity, which copies only public fields
					// and those marked SerializeField and leaves other private fields at their
					// initial values.
					if (!f.IsNotSerialized) found.Add(f);
				}
			}
			return fieldCache[type] = found.ToArray();
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool inEvent)
		{
			foreach (FieldInfo f in Fields(from.GetType()))
			{
				object value = CopyValue(f.GetValue(from), map, inEvent);
				if (value != Keep) f.SetValue(to, value);
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, bool inEvent)
		{
			if (value == null) return null;
			Object copy;
			if (value is Object) return map.TryGetValue((Object)value, out copy) ? copy : value;
			Type t = value.GetType();
			if (t.IsValueType || value is string) return value;
			Delegate d = value as Delegate;
			if (d != null)
			{
				if (!inEvent) return Keep;
				// Listeners added at run time are copied into the clone's events and retargeted to
				// the cloned objects; Unity does not serialize such listeners, so a clone there
				// starts with none of them.
				return d.Target is Object && map.TryGetValue((Object)d.Target, out copy) ? Delegate.CreateDelegate(t, copy, d.Method) : d;
			}
			if (t.IsArray)
			{
				Array source = (Array)value, array = Array.CreateInstance(t.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object e = CopyValue(source.GetValue(i), map, inEvent);
					if (e != Keep) array.SetValue(e, i);
				}
				return array;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)value)
				{
					object c = CopyValue(e, map, inEvent);
					list.Add(c == Keep ? null : c);
				}
				return list;
			}
			bool isEvent = false;
			for (Type b = t; b != null; b = b.BaseType)
			{
				isEvent |= b == typeof(UnityEvent) || b.IsGenericType && b.GetGenericTypeDefinition() == typeof(UnityEvent<>);
			}
			if (!isEvent && (!t.IsSerializable || t.Assembly == typeof(object).Assembly)) return Keep;
			object result = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(value, result, map, inEvent || isEvent);
			return result;
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.isDestroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			return other == null || o != null ? this == o : false;
		}
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the name alone, unlike Unity, which adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
	}
}
