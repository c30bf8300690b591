/// <summary>
/// One level: its name and requirements come from the scene, its open state and stars are saved.
/// </summary>
[System.Serializable]
public class LevelInfo
{
	public int levelNo;
	public string levelName;
	public bool isOpen;
	public int collectedStar;
	public int requiredGold;
	public int requiredCash;
}
