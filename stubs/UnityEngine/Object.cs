// Stand-in for Unity's UnityEngine.Object (the engine is not available here).
// A destroyed object compares equal to null, as in Unity.
using System;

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

		public static Object Instantiate(Object original) { throw new NotImplementedException(); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { throw new NotImplementedException(); }
		public static T Instantiate<T>(T original) where T : Object { throw new NotImplementedException(); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { throw new NotImplementedException(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { throw new NotImplementedException(); }
		public static void DestroyImmediate(Object obj) { throw new NotImplementedException(); }
		public static void DontDestroyOnLoad(Object target) { throw new NotImplementedException(); }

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
		public override string ToString() { return name; }
	}
}
