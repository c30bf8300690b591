/// <summary>
/// A car's saved looks and upgrades.
/// </summary>
[System.Serializable]
public class CarInfo
{
	public CustomColor color;
	public CustomColor textColor;
	public string text;
	public int wheelIndex;
	public int frontIndex;
	public int backIndex;
	public int leftIndex;
	public int rightIndex;
	public float frontSuspension;
	public float rearSuspension;
	public int turboIndex;
}
