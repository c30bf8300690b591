using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The driven car's looks: writing, paint, posters and suspension.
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

	public void SetWriting(string text, Color color) { throw new System.NotImplementedException(); }
	public void SetPainting(Color color) { throw new System.NotImplementedException(); }
	public void SetMaterialColor(Color color) { throw new System.NotImplementedException(); }
	public void SetPoster(Sprite front, Sprite back, Sprite left, Sprite right) { throw new System.NotImplementedException(); }
	public void SetSuspensions(CarInfo carInfo) { throw new System.NotImplementedException(); }
}
