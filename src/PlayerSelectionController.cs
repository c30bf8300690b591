/*
 * Shows the local player's outfit by activating one object per slot, from lists of presets, heads,
 * shirts, paint, shoes, police outfits and rank arrows. Awake registers the instance and applies
 * the saved outfit from DataManager. SetPlayerClothConfig redraws everything from a config.
 * ChangeCloth swaps one slot and re-shows the body pieces the config calls for.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerSelectionController : MonoBehaviour
{

	public static PlayerSelectionController Instance;
	public List<GameObject> presets;

	public List<GameObject> heads;

	public List<GameObject> shirts;

	public List<GameObject> paint;

	public List<GameObject> shoes;

	public List<GameObject> policePreset;

	public List<GameObject> policeRankArrows;
	// Use this for initialization
	void Awake()
	{
		Instance = this;
		SetPlayerClothConfig(DataManager.Instance.PlayerClothConf);
	}
	void DeactiveAll()
	{
		ToggleObjects(presets, false);
		ToggleObjects(heads, false);
		ToggleObjects(shirts, false);
		ToggleObjects(paint, false);
		ToggleObjects(shoes, false);
		ToggleObjects(policePreset, false);
		ToggleObjects(policeRankArrows, false);
	}
	public void SetPlayerClothConfig(PlayerClothConfig config)
	{
		// Everything is hidden first, so only the config's pieces end up active. Indices are used
		// as given, so each ID must lie inside its list.
		DeactiveAll();
		if (config.IsPolicePlayer == false)
		{
			if (config.IsPresetSelected)
			{
				presets[config.PresetID].SetActive(true);
			}
			else
			{
				shirts[config.ShirtID].SetActive(true);
				paint[config.PaintID].SetActive(true);
			}
			heads[config.HeadID].SetActive(true);
			shoes[config.ShoesID].SetActive(true);
		}
		else
		{
			policePreset[config.PoliceClothID].SetActive(true);
			int level = DataManager.Instance.PoliceLevel;
			// The rank arrow comes from DataManager's stored police level, not from the config.
			policeRankArrows[level].SetActive(true);
		}

	}
	void ToggleObjects(List<GameObject> objects, bool active)
	{
		foreach (GameObject Object in objects)
		{
			Object.SetActive(active);
		}

	}

	/// <summary>
	/// For a non-police preset config, ChangeCloth(config, heads, 2) hides presets, paint and
	/// shirts and re-shows presets[PresetID]. It then hides every head and shows heads[2]. The
	/// config itself is not changed.
	/// </summary>
	public void ChangeCloth(PlayerClothConfig config, List<GameObject> cloths, int index)
	{
		if (config.IsPolicePlayer == false)
		{
			if (config.IsPresetSelected)
			{

				ToggleObjects(presets, false);
				ToggleObjects(paint, false);
				ToggleObjects(shirts, false);

				presets[config.PresetID].SetActive(true);
			}
			else
			{


				ToggleObjects(presets, false);
				ToggleObjects(paint, false);
				ToggleObjects(shirts, false);
				shirts[config.ShirtID].SetActive(true);
				paint[config.PaintID].SetActive(true);
			}
		}
		else
		{
			// A police config clears all civilian pieces; the visible police piece comes from
			// cloths and index.
			ToggleObjects(presets, false);
			ToggleObjects(paint, false);
			ToggleObjects(shirts, false);
			ToggleObjects(heads, false);
			ToggleObjects(shoes, false);
		}
		ToggleObjects(cloths, false);
		cloths[index].SetActive(true);
	}
}
