public class Enums
{
	/// <summary>
	/// Build indexes of the scenes.
	/// </summary>
	public enum Scene
	{
		UI = 1,
		GamePlay = 2
	}

	/// <summary>
	/// Car sides, in the order of the poster buttons.
	/// </summary>
	public enum Side
	{
		FRONT,
		BACK,
		LEFT,
		RIGHT
	}
}
