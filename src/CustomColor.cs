using UnityEngine;

/// <summary>
/// A colour as plain fields, so it can be saved as JSON.
/// </summary>
[System.Serializable]
public class CustomColor
{
	public float r;
	public float g;
	public float b;
	public float a;

	public static Color CCtoC(CustomColor cc)
	{
		return new Color(cc.r, cc.g, cc.b, cc.a);
	}

	public static CustomColor CtoCC(Color c)
	{
		return new CustomColor() { r = c.r, g = c.g, b = c.b, a = c.a };
	}
}
