using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's saved data, kept through ObscuredPrefs under keys named after the members.
/// </summary>
public class DataManager : MonoBehaviour
{
	public static DataManager Instance;

	public List<LevelInfo> levels;
	public PoliceLevels policeLevels;
	public bool isPlayAsGuest;
	public bool DriftMode;

	public int Cash { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public int Gold { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public int SelectedCarIndex { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public string SelectedCar { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public string SelectedWheelResourceName { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public int PoliceLevel { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public int TotalPlayerCatch { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public float SoundVolume { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }
	public PlayerClothConfig PlayerClothConf { get { throw new System.NotImplementedException(); } set { throw new System.NotImplementedException(); } }

	public LevelInfo GetLevelInfo(int levelNo) { throw new System.NotImplementedException(); }
	public void SetLevelInfo(LevelInfo info) { throw new System.NotImplementedException(); }
	public CarInfo GetCarInfo(int carIndex) { throw new System.NotImplementedException(); }
	public void SetCarInfo(CarInfo info) { throw new System.NotImplementedException(); }
	public void UnlockCar(int carIndex) { throw new System.NotImplementedException(); }
	public bool IsCarUnlocked(int carIndex) { throw new System.NotImplementedException(); }
	public void SetGameMode() { throw new System.NotImplementedException(); }
	public string GetArabicOfShare() { throw new System.NotImplementedException(); }
}
