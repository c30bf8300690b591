using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The driven car's looks: writing, paint, posters and suspension, set as SelectionCar sets the
/// shown car's.
/// </summary>
public class GameCar : MonoBehaviour
{
	public Transform[] wheels;
	public bool hasInterior;
	public PlayerHangoutModeConfig[] otherSitsConfig;
	public PlayerDriveModeConfig playerDriveModeConfig;

	public GameObject goBody;
	public Text textWriting;
	public Image imageFront;
	public Image imageBack;
	public Image imageLeft;
	public Image imageRight;
	public WheelCollider[] frontSuspension;
	public WheelCollider[] rearSuspension;
	public CarMaterials carMaterials;
	public ToyotoInvertColor toyotoInvertColor;

	public void SetWriting(string text, Color color)
	{
		textWriting.text = text;
		textWriting.color = color;
	}

	/// <summary>
	/// Paints the shared material, so a change to the prefab reaches its copies.
	/// </summary>
	public void SetPainting(Color color)
	{
		Paint(goBody.GetComponent<MeshRenderer>().sharedMaterial, color);
		if (toyotoInvertColor != null)
		{
			toyotoInvertColor.SetInvertColorSharedMaterial(color);
		}
	}

	/// <summary>
	/// Paints this car's own material only.
	/// </summary>
	public void SetMaterialColor(Color color)
	{
		Paint(goBody.GetComponent<MeshRenderer>().material, color);
		if (toyotoInvertColor != null)
		{
			toyotoInvertColor.SetInvertColor(color);
		}
	}

	void Paint(Material body, Color color)
	{
		body.color = color;
		if (carMaterials != null)
		{
			carMaterials.SetCarMaterials(color);
		}
	}

	public void SetPoster(Sprite front, Sprite back, Sprite left, Sprite right)
	{
		imageFront.sprite = front;
		imageBack.sprite = back;
		imageLeft.sprite = left;
		imageRight.sprite = right;
	}

	/// <summary>
	/// Suspension values 0..1 map to a distance of 0.05 to 0.45.
	/// </summary>
	public void SetSuspensions(CarInfo carInfo)
	{
		foreach (WheelCollider wheelCollider in frontSuspension)
		{
			wheelCollider.suspensionDistance = Mathf.Lerp(0.05f, 0.45f, carInfo.frontSuspension);
		}
		foreach (WheelCollider wheelCollider in rearSuspension)
		{
			wheelCollider.suspensionDistance = Mathf.Lerp(0.05f, 0.45f, carInfo.rearSuspension);
		}
	}
}
