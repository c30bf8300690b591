namespace com.FenteRel.DOTweenExtension{
	/// <summary>
	/// Ease uses the settings' Ease preset; Curve uses their easeCurve.
	/// </summary>
	public enum UITweenEaseType{
		Ease,
		Curve
	}
}
