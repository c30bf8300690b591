using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Offline play: traffic colours and the wanted level raised by hitting pedestrians.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	public List<Color> trafficCarColors;
	public int wantedStars;

	public delegate void OnSoundVolumeChange();
	public static event OnSoundVolumeChange onSoundVolumeChange;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Each pedestrian hit raises the wanted level by one star.
	/// </summary>
	public void OnPlayerHitPeople()
	{
		wantedStars++;
		GamePlayView.Instance.SetStar(wantedStars);
	}
}
