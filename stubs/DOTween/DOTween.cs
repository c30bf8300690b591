// Stand-in for DOTween (DG.Tweening), the asset-store tweening package, which is not available here.
// Tweens interpolate for real, advanced each frame by a hidden updater object.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
	/// <summary>
	/// Only four eases exist here; DOTween's Ease also has many others, such as InOutSine,
	/// OutBounce and Flash.
	/// </summary>
	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		OutBack
	}

	/// <summary>
	/// A tween's time runs from when it is played; it starts after its delay.
	/// </summary>
	public abstract class Tween
	{
		internal float delay, elapsed, insertTime;
		internal Ease ease = Ease.OutQuad;
		internal AnimationCurve curve;
		internal bool playing, inSequence, started, complete;

		internal bool Advance(float time)
		{
			time -= delay;
			if (time < 0f) return false;
			if (!started)
			{
				started = true;
				Begin();
			}
			return Step(time);
		}

		internal virtual void Begin() { }
		internal abstract bool Step(float time);
	}

	public class Tweener : Tween
	{
		readonly Object target;
		readonly float duration;
		readonly Func<Action<float>> takeStart;
		Action<float> apply;

		/// <summary>
		/// takeStart reads the start value when the tween starts and returns the setter of the eased progress.
		/// </summary>
		internal Tweener(Object target, float duration, Func<Action<float>> takeStart)
		{
			this.target = target;
			this.duration = duration;
			this.takeStart = takeStart;
			this.Play();
		}

		internal override void Begin()
		{
			if (target != null) apply = takeStart();
		}

		internal override bool Step(float time)
		{
			if (target == null) return true;
			float p = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
			apply(curve != null ? curve.Evaluate(p) : Evaluate(ease, p));
			return p >= 1f;
		}

		static float Evaluate(Ease ease, float t)
		{
			float u = 1f - t;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InQuad: return t * t;
				case Ease.OutBack: return 1f - 2.70158f * u * u * u + 1.70158f * u * u;
				default: return 1f - u * u;
			}
		}
	}

	public class Sequence : Tween
	{
		readonly List<Tween> tweens = new List<Tween>();

		public Sequence Insert(float atPosition, Tween t)
		{
			t.insertTime = atPosition;
			t.inSequence = true;
			TweenUpdater.tweens.Remove(t);
			tweens.Add(t);
			return this;
		}

		internal override bool Step(float time)
		{
			bool done = true;
			foreach (Tween t in tweens)
			{
				if (!t.complete) t.complete = t.Advance(time - t.insertTime);
				done &= t.complete;
			}
			return done;
		}
	}

	/// <summary>
	/// The hidden object whose Update advances the playing tweens over scaled time.
	/// </summary>
	internal class TweenUpdater : MonoBehaviour
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static TweenUpdater instance;

		static TweenUpdater() { StandIn.OnReset += tweens.Clear; }

		internal static void Add(Tween t)
		{
			if (instance == null)
			{
				GameObject go = new GameObject("DOTween");
				go.hideFlags = HideFlags.HideAndDontSave;
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TweenUpdater>();
			}
			tweens.Add(t);
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				t.elapsed += Time.deltaTime;
				if (t.Advance(t.elapsed)) tweens.Remove(t);
			}
		}
	}

	public static class DOTween
	{
		/// <summary>
		/// A new Sequence plays on its own in DOTween, but here it is added to the updater only
		/// once Play is called on it.
		/// </summary>
		public static Sequence Sequence() { return new Sequence(); }
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		/// <summary>
		/// The curve stays set and takes precedence over any later SetEase with an Ease preset,
		/// whereas in DOTween the last SetEase call wins.
		/// </summary>
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { t.curve = animCurve; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
	}

	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween
		{
			if (!t.playing && !t.inSequence)
			{
				t.playing = true;
				TweenUpdater.Add(t);
			}
			return t;
		}

		public static void Kill(this Tween t)
		{
			t.playing = false;
			TweenUpdater.tweens.Remove(t);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.anchoredPosition3D;
				return e => target.anchoredPosition3D = from + (endValue - from) * e;
			});
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.eulerAngles;
				Vector3 change = new Vector3(Mathf.DeltaAngle(from.x, endValue.x), Mathf.DeltaAngle(from.y, endValue.y), Mathf.DeltaAngle(from.z, endValue.z));
				return e => target.eulerAngles = from + change * e;
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				Vector3 from = target.localScale;
				return e => target.localScale = from + (endValue - from) * e;
			});
		}

		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float from = target.color.a;
				return e =>
				{
					Color c = target.color;
					c.a = from + (endValue - from) * e;
					target.color = c;
				};
			});
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return new Tweener(target, duration, () =>
			{
				float from = target.alpha;
				return e => target.alpha = from + (endValue - from) * e;
			});
		}
	}
}
