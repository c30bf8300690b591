using UnityEngine;
/// <summary>
/// Wheel data.
/// </summary>
/// every class that are to be serialized and deserialize need to have a
/// default constructor. this enables the underlying reflection api to
/// create an object instance.
[System.Serializable]
public class WheelData
{
	/// <summary>
	/// Public field, so Unity's serializer saves and restores it.
	/// </summary>
	public string resourceName;
}
