/*
 * Lists four tween kinds: position, rotation, scale and fade.
 */
namespace com.FenteRel.DOTweenExtension{
	public enum UITweenType{
		Position,
		Rotation,
		Scale,
		Fade
	}
}
