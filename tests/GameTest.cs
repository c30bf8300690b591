using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test: its own save folder, the engine reset, the example started in the
/// menu, standard output captured.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly Commands commands = new Commands();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N")));
		Console.SetOut(output);
		UnityEngine.Random.seed = 1;
		Restart();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	/// <summary>
	/// Everything is rebuilt from scratch; saved data stays.
	/// </summary>
	protected void Restart()
	{
		StandIn.Reset();
		Game.Setup();
	}

	/// <summary>
	/// Runs commands as a user types them (a command that cannot run, or a script's exception, fails
	/// the test); returns what they printed.
	/// </summary>
	protected string Run(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string line in lines) commands.Run(line);
		string printed = output.ToString().Substring(start);
		Assert.DoesNotContain("\nerror: ", printed);
		Assert.DoesNotContain("Exception: ", printed);
		return printed;
	}

	/// <summary>
	/// JSON written with single quotes, as one quoted command argument.
	/// </summary>
	protected static string Json(string json) { return "\"" + json.Replace("'", "\\\"") + "\""; }

	protected string Printed { get { return output.ToString(); } }

	protected static GameObject Find(string path) { return Commands.Find(path); }

	protected static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }

	protected static string Text(string path) { return Get<Text>(path).text; }

	protected static bool Shown(string path) { return Find(path).activeInHierarchy; }

	protected static int Count(string name) { return StandIn.GetRootObjects().Count(g => g.name == name + "(Clone)"); }

	protected static int Cash { get { return DataManager.Instance.Cash; } }

	/// <summary>
	/// Menu, then offline car selection.
	/// </summary>
	protected void ToCarSelection() { Run("click HomeView/OnPlay", "click OnOfflineMode", "wait 0.6"); }

	/// <summary>
	/// Car selection, then the offline scene with the player driving.
	/// </summary>
	protected void PlayOffline()
	{
		ToCarSelection();
		Run("click CarSelectionView/OnPlay", "wait 1");
	}

	/// <summary>
	/// As guest "Ali" online to car selection (where the commands given run), then a new room of that
	/// kind ("Chase" or "Drift") and name.
	/// </summary>
	protected void CreateRoom(string kind, string name, params string[] before)
	{
		ToOnlineCarSelection();
		Run(before);
		Run("click CarSelectionView/OnPlay", "wait 0.6", "click OnCreate" + kind + "Room", "type EnterRoomNameView/InputFieldRoomName " + name, "click EnterRoomNameView/OnCreate", "wait 1");
	}

	protected void ToOnlineCarSelection()
	{
		Run("click HomeView/OnPlay", "click OnOnlineMode", "click OnPlayAsGuest", "click OnPlayAsGuestConfirmationYes", "type InputFieldName Ali", "click EnterNameView/OnOK", "wait 0.6");
	}
}
