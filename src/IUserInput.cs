/*
 * Contract for touch-style input: interaction, slide direction, pinching and a zoom target.
 */
using UnityEngine;

public interface IUSerInput {
	
	bool UserInteraction();
	Vector3 GetSlideDirection();
	bool IsPinching();
	float GetPinchFactor();
	Vector3 GetTargetZoomPosition();
}
