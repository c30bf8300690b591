/*
 * Checks offline play rules by running the game through text commands and reading scene objects
 * directly. This covers walkers on waypoint paths, leaving a car, the car given by police rank,
 * and picking the nearest car. It also covers traffic car looks, the look-back camera, share
 * rewards, the cash animation, wanted stars and the police popup. The walker test steps frames
 * itself through StandIn and measures each bot against its path with DistanceToLegs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Offline play's rules: waypoint paths, the nearest car, the HUD.
/// </summary>
public class PlayRuleTests : GameTest
{
	/// <summary>
	/// Returns the shortest distance from p to any leg of the path by projecting p onto each
	/// segment with t clamped to 0–1. For example, with a=(0,0,0), b=(10,0,0) and p=(5,0,3), t=0.5
	/// gives a distance of 3. A loop path adds the closing leg from the last waypoint back to the
	/// first. An empty path has no legs and returns float.MaxValue.
	/// </summary>
	static float DistanceToLegs(Vector3 p, WaypointPath path)
	{
		List<Vector3> w = path.waypoints;
		float best = float.MaxValue;
		int legs = path.type == WaypointPathType.Loop ? w.Count : w.Count - 1;
		for (int i = 0; i < legs; i++)
		{
			Vector3 a = w[i], b = w[(i + 1) % w.Count];
			float t = Mathf.Clamp01(Vector3.Dot(p - a, b - a) / (b - a).sqrMagnitude);
			best = System.Math.Min(best, Vector3.Distance(p, a + (b - a) * t));
		}
		return best;
	}

	[Fact]
	public void WalkersStayOnTheirPathsTurningBackAtAPingPongEndEachOnItsOwn()
	{
		ToCarSelection();
		// Seed 2 fixes where walkers spawn so the run is repeatable.
		Run("set static UnityEngine.Random.seed 2", "click CarSelectionView/OnPlay", "wait 1");
		WaypointBot[] bots = StandIn.GetRootObjects().Select(g => g.GetComponent<WaypointBot>()).Where(b => b != null).ToArray();
		// At least two bots share path 1, so turning back at a ping-pong end is checked for each
		// bot separately.
		Assert.True(bots.Count(b => b.pathId == 1) > 1);
		// Checks every bot on every one of 1800 steps, with a tolerance of 1.2 units from its
		// path.
		for (int frame = 0; frame < 30 * 60; frame++)
		{
			StandIn.Step();
			foreach (WaypointBot bot in bots) Assert.True(DistanceToLegs(bot.transform.position, WaypointManager.Instance.waypointPaths[bot.pathId]) < 1.2f);
		}
	}

	[Fact]
	public void LeavingTheCarStopsItAndPutsThePlayerAtItsLeft()
	{
		PlayOffline();
		// After leaving, holding forward must no longer move the car, which stays at the origin
		// while the player stands 2 units to its left and 2 up.
		Run("key L", "hold UpArrow 1");
		Assert.Equal(Vector3.zero, Find("Car1").transform.position);
		Assert.Equal(new Vector3(-2f, 2f, 0f), Find("Player").transform.position);
	}

	[Fact]
	public void APolicePlayerDrivesTheCarOfTheirRank()
	{
		// PoliceLevel 2 maps to the car Police3.
		DataManager.Instance.PoliceLevel = 2;
		ToCarSelection();
		Run("click OnTogglePlayer1", "click CarSelectionView/OnPlay", "wait 1");
		Assert.Equal(Find("Police3"), PersonController.Instance.currentCar);
	}

	[Theory]
	[InlineData(7.5f, 9f, "TrafficCar1")]
	[InlineData(10.5f, 11f, null)]
	public void TheClosestCarUnderTheDistanceIsTheOneToTake(float z1, float z2, string nearest)
	{
		PlayOffline();
		Run("key L", "move Player 0 0 4 0", "move TrafficCar1 0 0 " + z1 + " 0", "move TrafficCar2 0 0 " + z2 + " 0", "wait 0.1");
		Assert.Equal(nearest, Get<CarSelector>("Player").nearestCar?.name);
	}

	/// <summary>
	/// Returns the name of the first child whose name starts with "Wheel - ", or null if there is
	/// none.
	/// </summary>
	static string Wheel(string path)
	{
		foreach (Transform child in Find(path).transform) if (child.name.StartsWith("Wheel - ")) return child.name;
		return null;
	}

	[Fact]
	public void TrafficCarsWearAListedColourAndOneWheelModel()
	{
		PlayOffline();
		foreach (string car in new[] { "TrafficCar1", "TrafficCar2", "TrafficCar3" })
		{
			Assert.Contains(Get<MeshRenderer>(car + "/Body").sharedMaterial.color, GameManager.Instance.trafficCarColors);
			string wheel = Wheel(car + "/WheelFL");
			Assert.StartsWith("Wheel - ", wheel);
			// The front-left and rear-right wheels must carry the same model.
			Assert.Equal(wheel, Wheel(car + "/WheelRR"));
		}
	}

	[Fact]
	public void TheLookBackCameraShowsOnlyWhileThePointerIsOnItsButton()
	{
		PlayOffline();
		Run("pointer enter LookBackCamera", "wait 0.1");
		Assert.True(Shown("LookBackCamera/GoCamera"));
		Run("pointer exit LookBackCamera", "wait 0.1");
		Assert.False(Shown("LookBackCamera/GoCamera"));
	}

	[Fact]
	public void GameplaySharesPayOncePerNetwork()
	{
		PlayOffline();
		// Two Twitter shares pay once: 500.
		Run("click OnScreenCapture", "wait 0.1", "click GamePlayView/ShareOnTwitter", "wait 0.1", "click MessageView/OnOK", "click GamePlayView/ShareOnTwitter", "wait 0.1", "click MessageView/OnOK");
		Assert.Equal(500, Cash);
		Run("click GamePlayView/ShareOnInstagram", "wait 0.1", "click MessageView/OnOK", "click GamePlayView/ShareOnInstagram", "wait 0.1");
		// Two Instagram shares add one more 500, for 1000 in total.
		Assert.Equal("1000", Text("GamePlayView/TextCash"));
	}

	[Fact]
	public void TheCashAnimationCountsUpWithAFloatingGainThenHidesItsEffect()
	{
		PlayOffline();
		// Counting from 1000 to 1500 floats the difference, "+500", and after about 4 seconds the
		// label settles on 1500 with the effect hidden.
		Run("call GamePlayView GamePlayView.ShowCashAnimation 1000 1500", "wait 0.5");
		Assert.Equal("+500", Text("PrefabCashMove(Clone)"));
		Assert.True(Shown("GamePlayView/CashFX"));
		Run("wait 4");
		Assert.Equal("1500", Text("GamePlayView/TextCash"));
		Assert.False(Shown("GamePlayView/CashFX"));
	}

	[Fact]
	public void StarsStopFillingAtFive()
	{
		PlayOffline();
		// Stars already at 5; another hit must keep the fill at 1 rather than exceed it.
		Run("set GameManager GameManager.wantedStars 5", "call GameManager GameManager.OnPlayerHitPeople", "wait 0.6");
		Assert.Equal(1f, Get<UnityEngine.UI.Image>("GamePlayView/ImageStar").fillAmount);
	}

	[Fact]
	public void ContinueClosesThePolicePopup()
	{
		PlayOffline();
		Run("click ShowPolicePopup", "click OnContinue");
		Assert.False(Shown("MainPopup"));
		Assert.True(PhotonNetwork.inRoom);
	}
}
