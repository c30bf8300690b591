// Stand-in for Unity's UnityEngine.UI controls (the engine is not available here).
// Nothing is drawn; each control keeps its state and runs its events.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class MaskableGraphic : Graphic
	{
	}

	public class Text : MaskableGraphic
	{
		public string text = string.Empty;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public bool preserveAspect;
		float fill = 1f;

		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}
	}

	[RequireComponent(typeof(RectTransform))]
	public class Button : Behaviour
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	/// <summary>
	/// Setting text runs onValueChanged when the text changes, as Unity's field does.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class InputField : Behaviour
	{
		[System.Serializable]
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		[System.Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();
		string fieldText = string.Empty;

		public string text
		{
			get { return fieldText; }
			set
			{
				string newText = value ?? string.Empty;
				if (newText == fieldText) return;
				fieldText = newText;
				onValueChanged.Invoke(fieldText);
			}
		}
	}

	/// <summary>
	/// Setting value clamps it and runs onValueChanged when it changes.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public class Slider : Behaviour
	{
		[System.Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		/// <summary>
		/// Changing minValue or maxValue does not clamp value again here, unlike Unity, whose
		/// setters re-clamp it.
		/// </summary>
		public float minValue;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();
		float sliderValue;

		public float value
		{
			get { return sliderValue; }
			set
			{
				float newValue = Mathf.Clamp(value, minValue, maxValue);
				if (newValue == sliderValue) return;
				sliderValue = newValue;
				onValueChanged.Invoke(sliderValue);
			}
		}
	}
}

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
	}

	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}

		/// <summary>
		/// The camera is ignored and the result is always true, unlike Unity, which projects
		/// through the camera and gives false when the ray misses the rectangle's plane.
		/// </summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
			return true;
		}
	}
}
