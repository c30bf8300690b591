using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Helpers that create objects, components and UI controls as a scene file holds them.
/// </summary>
public static class Build
{
	/// <summary>
	/// A root starts inactive, so nothing wakes until the builder activates it.
	/// </summary>
	public static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	public static GameObject Go(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	public static GameObject At(this GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Adds a component and, for scripts, gives its empty lists, arrays, strings and serializable
	/// classes fresh values, as Unity's serializer does.
	/// </summary>
	public static T Add<T>(this GameObject go) where T : Component
	{
		T existing = go.GetComponent<T>();
		T c = existing is Transform ? existing : go.AddComponent<T>();
		if (c is MonoBehaviour) Fill(c, 0);
		return c;
	}

	static void Fill(object target, int depth)
	{
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType;
			if (f.IsInitOnly || f.GetValue(target) != null) continue;
			if (t == typeof(string)) f.SetValue(target, string.Empty);
			else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
			else if (depth < 4 && t.IsClass && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t)
				&& !typeof(UnityEngine.Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
			{
				object value = Activator.CreateInstance(t);
				Fill(value, depth + 1);
				f.SetValue(target, value);
			}
		}
	}

	public static GameObject Ui(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (go.GetComponent<RectTransform>() == null) go.AddComponent<RectTransform>();
		go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	public static Text Label(GameObject parent, string name, string text = "", bool active = true)
	{
		Text t = Ui(name, parent, active).Add<Text>();
		t.text = text;
		return t;
	}

	public static Image Img(GameObject parent, string name, bool active = true)
	{
		return Ui(name, parent, active).Add<Image>();
	}

	public static Button Btn(GameObject parent, string name, UnityAction action, bool active = true)
	{
		GameObject go = Ui(name, parent, active);
		go.Add<Image>();
		Button b = go.Add<Button>();
		if (action != null) b.onClick.AddListener(action);
		return b;
	}

	/// <summary>
	/// An object a field points at, holding the button that calls the handler.
	/// </summary>
	public static GameObject Holder(GameObject parent, string name, string button, UnityAction action, bool active = true)
	{
		GameObject go = Ui(name, parent, active);
		Btn(go, button, action);
		return go;
	}

	public static InputField Field(GameObject parent, string name)
	{
		return Ui(name, parent).Add<InputField>();
	}

	public static Slider Slide(GameObject parent, string name, UnityAction<float> changed)
	{
		Slider s = Ui(name, parent).Add<Slider>();
		s.onValueChanged.AddListener(changed);
		return s;
	}

	public static RectTransform Rect(GameObject go)
	{
		return go.GetComponent<RectTransform>();
	}

	/// <summary>
	/// A PhotonView placed in a scene: a fixed ID below 1000.
	/// </summary>
	public static PhotonView SceneView(GameObject go, int id)
	{
		PhotonView view = go.Add<PhotonView>();
		view.viewID = id;
		return view;
	}

	public static List<T> List<T>(params T[] items)
	{
		return new List<T>(items);
	}
}
