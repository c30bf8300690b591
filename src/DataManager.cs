using System.Collections.Generic;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's saved data, kept through ObscuredPrefs under keys named after the members. Lives on
/// across scenes; a second copy destroys itself.
/// </summary>
public class DataManager : MonoBehaviour
{
	public static DataManager Instance;

	/// <summary>
	/// Each level's name and requirements; the saved state of a level replaces its entry.
	/// </summary>
	public List<LevelInfo> levels;
	public PoliceLevels policeLevels;
	public bool isPlayAsGuest;
	public bool DriftMode;

	void Awake()
	{
		if (Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		DriftMode = ObscuredPrefs.GetBool("DriftMode");
	}

	void Start()
	{
		CommonUIManager.Instance.fadeView.ShowView(Enums.Scene.UI, CommonUIManager.Instance.topBarView.ShowView);
	}

	public int Cash
	{
		get { return ObscuredPrefs.GetInt("Cash"); }
		set { ObscuredPrefs.SetInt("Cash", value); }
	}

	public int Gold
	{
		get { return ObscuredPrefs.GetInt("Gold"); }
		set { ObscuredPrefs.SetInt("Gold", value); }
	}

	public int SelectedCarIndex
	{
		get { return ObscuredPrefs.GetInt("SelectedCarIndex"); }
		set { ObscuredPrefs.SetInt("SelectedCarIndex", value); }
	}

	public string SelectedCar
	{
		get { return ObscuredPrefs.GetString("SelectedCar"); }
		set { ObscuredPrefs.SetString("SelectedCar", value); }
	}

	public string SelectedWheelResourceName
	{
		get { return ObscuredPrefs.GetString("SelectedWheelResourceName"); }
		set { ObscuredPrefs.SetString("SelectedWheelResourceName", value); }
	}

	public int PoliceLevel
	{
		get { return ObscuredPrefs.GetInt("PoliceLevel"); }
		set { ObscuredPrefs.SetInt("PoliceLevel", value); }
	}

	public int TotalPlayerCatch
	{
		get { return ObscuredPrefs.GetInt("TotalPlayerCatch"); }
		set { ObscuredPrefs.SetInt("TotalPlayerCatch", value); }
	}

	public float SoundVolume
	{
		get { return ObscuredPrefs.GetFloat("SoundVolume", 1f); }
	}

	/// <summary>
	/// Every get returns a fresh copy; a view edits its own copy and sets it back.
	/// </summary>
	public PlayerClothConfig PlayerClothConf
	{
		get { return Load("PlayerClothConf", new PlayerClothConfig()); }
		set { ObscuredPrefs.SetString("PlayerClothConf", JsonConvert.SerializeObject(value)); }
	}

	public LevelInfo GetLevelInfo(int levelNo)
	{
		return Load("LevelInfo_" + levelNo, levels[levelNo]);
	}

	public void SetLevelInfo(LevelInfo info)
	{
		ObscuredPrefs.SetString("LevelInfo_" + info.levelNo, JsonConvert.SerializeObject(info));
	}

	/// <summary>
	/// A car never saved is white with white empty writing, the first wheel and posters, half
	/// suspension and no turbo.
	/// </summary>
	public CarInfo GetCarInfo(int carIndex)
	{
		return Load("CarInfo_" + carIndex, new CarInfo()
		{
			color = CustomColor.CtoCC(Color.white),
			textColor = CustomColor.CtoCC(Color.white),
			text = string.Empty,
			frontSuspension = 0.5f,
			rearSuspension = 0.5f
		});
	}

	/// <summary>
	/// Saves the info as the selected car's.
	/// </summary>
	public void SetCarInfo(CarInfo info)
	{
		ObscuredPrefs.SetString("CarInfo_" + SelectedCarIndex, JsonConvert.SerializeObject(info));
	}

	public void UnlockCar(int carIndex)
	{
		ObscuredPrefs.SetBool("CarUnlocked_" + carIndex, true);
	}

	/// <summary>
	/// The first car is always open.
	/// </summary>
	public bool IsCarUnlocked(int carIndex)
	{
		return carIndex == 0 || ObscuredPrefs.GetBool("CarUnlocked_" + carIndex);
	}

	public void SetGameMode()
	{
		ObscuredPrefs.SetBool("DriftMode", DriftMode);
	}

	public string GetArabicOfShare()
	{
		return ArabicFixer.Fix("حمل اللعبة وتحداني في الهجولة");
	}

	/// <summary>
	/// The saved JSON under key, else a copy of the default.
	/// </summary>
	T Load<T>(string key, T defaultValue)
	{
		string json = ObscuredPrefs.HasKey(key) ? ObscuredPrefs.GetString(key) : JsonConvert.SerializeObject(defaultValue);
		return JsonConvert.DeserializeObject<T>(json);
	}
}
