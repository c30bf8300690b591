/// <summary>
/// The character's clothes; IDs index the cloth lists of PlayerSelectionController.
/// </summary>
[System.Serializable]
public class PlayerClothConfig
{
	public bool IsPolicePlayer;
	public bool IsPresetSelected;
	public int PresetID;
	public int HeadID;
	public int ShirtID;
	public int PaintID;
	public int ShoesID;
	public int PoliceClothID;
	public int Policelevel;
}
