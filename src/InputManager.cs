using UnityEngine;

/// <summary>
/// Hands the player's input to the driven car each frame.
/// </summary>
public class InputManager : MonoBehaviour
{
	public static InputManager Instance;

	public RCC_CarControllerV3 carController;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (carController != null)
		{
			float vertical = Input.GetAxis("Vertical");
			carController.gasInput = Mathf.Clamp01(vertical);
			carController.brakeInput = Mathf.Clamp01(-vertical);
			carController.steerInput = Input.GetAxis("Horizontal");
		}
	}
}
