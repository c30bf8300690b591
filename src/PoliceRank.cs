/// <summary>
/// A police rank, the catches that unlock it and the car prefab it drives.
/// </summary>
[System.Serializable]
public class PoliceRank
{
	public PoliceRankType PoliceRankType;
	public int UnlockAtCatchCount;
	public string ResoursePrefabName;
}
