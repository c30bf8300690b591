using UnityEngine;

/// <summary>
/// Hands the player's input to the driven car each frame.
/// </summary>
public class InputManager : MonoBehaviour
{
	public static InputManager Instance;

	public RCC_CarControllerV3 carController;
}
