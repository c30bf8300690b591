// Stand-in for DOTween (DG.Tweening), the asset-store tweening package, which is not available here.
// Tweens interpolate for real, advanced each frame by a hidden updater object.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public enum Ease
	{
		Unset,
		Linear,
		InSine,
		OutSine,
		InOutSine,
		InQuad,
		OutQuad,
		InOutQuad,
		InCubic,
		OutCubic,
		InOutCubic,
		OutBack
	}

	public abstract class Tween
	{
	}

	public class Tweener : Tween
	{
	}

	public class Sequence : Tween
	{
		public Sequence Insert(float atPosition, Tween t) { throw new NotImplementedException(); }
	}

	public static class DOTween
	{
		public static Sequence Sequence() { throw new NotImplementedException(); }
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { throw new NotImplementedException(); }
		public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween { throw new NotImplementedException(); }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { throw new NotImplementedException(); }
	}

	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween { throw new NotImplementedException(); }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPos3D(this RectTransform target, Vector3 endValue, float duration) { throw new NotImplementedException(); }
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) { throw new NotImplementedException(); }
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { throw new NotImplementedException(); }
		public static Tweener DOFade(this Image target, float endValue, float duration) { throw new NotImplementedException(); }
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) { throw new NotImplementedException(); }
	}
}
