/*
 * Builds and plays DOTween sequences that animate a UI element's anchored position, rotation,
 * scale or alpha from serializable in and out tween lists. PlayTweenIn and PlayTweenOut kill any
 * running sequence. For each UITweener they insert the tween built by GetRelativeTween at the time
 * given by its settings' priority. The whole sequence then waits the given delay, and if
 * playTweenGroup is set the linked UITweenGroup starts right after.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace com.FenteRel.DOTweenExtension{
	[System.Serializable]
	public class UITweenData{
		/// <summary>
		/// Each entry becomes one tween inside the same sequence; an empty array yields a sequence
		/// with nothing inserted.
		/// </summary>
		public UITweener[] uiTweeners;
	}
	[System.Serializable]
	public class UITweener{
		/// <summary>
		/// Selects which of the four fields below is read; the other three are ignored for this
		/// entry.
		/// </summary>
		public UITweenType tweenType;
		public UIPositionTweener positionTweener;
		public UIRotationTweener roatationTweener;
		public UIScaleTweener scaleTweener;
		public UIFadeTweener fadeTweener;
	}
	[System.Serializable]
	public class UIPositionTweener{
		public Vector3 toPos;
		public UITweenerSettings settings;
	}
	[System.Serializable]
	public class UIRotationTweener{
		public Vector3 toRotation;
		public UITweenerSettings settings;
	}
	[System.Serializable]
	public class UIScaleTweener{
		public Vector3 toScale;
		public UITweenerSettings settings;
	}
	[System.Serializable]
	public class UIFadeTweener{
		public float toValue;
		public UITweenerSettings settings;
	}
	[System.Serializable]
	public class UITweenerSettings{
		/// <summary>
		/// Used as the sequence time, in seconds, at which this tween is inserted; e.g. priorities
		/// 0 and 0.5 with duration 1 overlap for half a second.
		/// </summary>
		public float priority;
		public float duration = 1f;
		public Ease ease = Ease.Linear;
		/// <summary>
		/// Ease applies the ease enum; any other value applies easeCurve instead.
		/// </summary>
		public UITweenEaseType easeType = UITweenEaseType.Ease;
		public AnimationCurve easeCurve;
	}
	public class UITween:MonoBehaviour{
		public RectTransform rectTrans;
		public Image image;
		public CanvasGroup canvasGroup;
		public UITweenData inTween;
		public UITweenData outTween;
		[Tooltip("Force fade tween using canvas group")]
		public bool forceCanvasFade = false;
		[Tooltip("Will play all child UITweens")]
		public bool playTweenGroup = false;
		public UITweenGroup uiTweenGroup;
		/// <summary>
		/// Only the latest sequence is referenced; a new play kills the one still playing.
		/// </summary>
		Sequence sequence;
		public void PlayTweenIn(float delay = 0f){
			// Killing first keeps an in tween and an out tween from driving the same RectTransform
			// at once.
			if(sequence!=null){
				sequence.Kill();
				sequence = null;
			}

			sequence = DOTween.Sequence();

			for(int i = 0 ; i < inTween.uiTweeners.Length;i++){
				sequence.Insert(GetRelativeTweenPriority(inTween.uiTweeners[i]),GetRelativeTween(inTween.uiTweeners[i]));
			}

			// Delays the start of the whole sequence, not each tween separately.
			sequence.SetDelay(delay);

			sequence.Play();

			// The child group starts at once; its entries use their own execution delays, not this
			// delay.
			if(playTweenGroup){
				uiTweenGroup.PlayTweenGroupIn();
			}
		}
		public void PlayTweenOut(float delay = 0f){
			if(sequence!=null){
				sequence.Kill();
				sequence = null;
			}
			sequence = DOTween.Sequence();

			for(int i = 0 ; i < outTween.uiTweeners.Length;i++){
				sequence.Insert(GetRelativeTweenPriority(outTween.uiTweeners[i]),GetRelativeTween(outTween.uiTweeners[i]));
			}
			sequence.SetDelay(delay);

			sequence.Play();
			if(playTweenGroup){
				uiTweenGroup.PlayTweenGroupOut();
			}
		}

		/// <summary>
		/// Maps tweenType to the matching builder; a type outside the four cases yields null.
		/// </summary>
		Tweener GetRelativeTween(UITweener tweener){
			switch(tweener.tweenType){
			case UITweenType.Position:
				return GetPositionTween(tweener);

			case UITweenType.Rotation:
				return GetRotationTween(tweener);

			case UITweenType.Scale:
				return GetScaleTween(tweener);

			case UITweenType.Fade:
				return GetFadeTween(tweener);
			}

			return null;
		}
		/// <summary>
		/// Reads priority from the same sub-tweener that GetRelativeTween uses, falling back to 0.
		/// </summary>
		float GetRelativeTweenPriority(UITweener tweener){
			switch(tweener.tweenType){
			case UITweenType.Position:
				return tweener.positionTweener.settings.priority;

			case UITweenType.Rotation:
				return tweener.roatationTweener.settings.priority;

			case UITweenType.Scale:
				return tweener.scaleTweener.settings.priority;

			case UITweenType.Fade:
				return tweener.fadeTweener.settings.priority;
			}
			return 0f;
		}

		Tweener GetPositionTween(UITweener tweener){
			// DOAnchorPos3D animates the anchored position, so toPos is relative to the anchors
			// rather than world space.
			Tweener tween = rectTrans.DOAnchorPos3D(tweener.positionTweener.toPos,tweener.positionTweener.settings.duration);
			if(tweener.positionTweener.settings.easeType == UITweenEaseType.Ease){
				tween.SetEase(tweener.positionTweener.settings.ease);
			}else{
				tween.SetEase(tweener.positionTweener.settings.easeCurve);
			}
			return tween;
		}
		Tweener GetRotationTween(UITweener tweener){
			Tweener tween = rectTrans.DORotate(tweener.roatationTweener.toRotation,tweener.roatationTweener.settings.duration);
			if(tweener.roatationTweener.settings.easeType == UITweenEaseType.Ease){
				tween.SetEase(tweener.roatationTweener.settings.ease);
			}else{
				tween.SetEase(tweener.roatationTweener.settings.easeCurve);
			}
			return tween;
		}
		Tweener GetScaleTween(UITweener tweener){
			Tweener tween = rectTrans.DOScale(tweener.scaleTweener.toScale,tweener.scaleTweener.settings.duration);
			if(tweener.scaleTweener.settings.easeType == UITweenEaseType.Ease){
				tween.SetEase(tweener.scaleTweener.settings.ease);
			}else{
				tween.SetEase(tweener.scaleTweener.settings.easeCurve);
			}
			return tween;
		}
		Tweener GetFadeTween(UITweener tweener){
			Tweener tween;
			// forceCanvasFade fades the CanvasGroup, which also affects child graphics, instead of
			// only the Image colour's alpha.
			if(forceCanvasFade){
				tween = canvasGroup.DOFade(tweener.fadeTweener.toValue,tweener.fadeTweener.settings.duration);

			}else{
				tween = image.DOFade(tweener.fadeTweener.toValue,tweener.fadeTweener.settings.duration);
			}

			if(tweener.fadeTweener.settings.easeType == UITweenEaseType.Ease){
				tween.SetEase(tweener.fadeTweener.settings.ease);
			}else{
				tween.SetEase(tweener.fadeTweener.settings.easeCurve);
			}
			return tween;
		}


	}
}
