/*
 * Checks single components through the typed command runner. Each test drives the started game
 * with commands and waits in game time so tweens and timers advance. It then reads components
 * found by path and compares them, or checks the printed output. Tests start from the menu, and
 * any test needing a scene first goes through car selection, offline play or a created room.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Visual and helper components, and the store example.
/// </summary>
public class ComponentJobTests : GameTest
{
	[Fact]
	public void ColorBlendingHoldsItsColourWhilePausedAndStopResetsToTheFirst()
	{
		// Pausing after 0.3 seconds catches the blend partway through, and the 0.5-second wait
		// then proves the colour no longer changes.
		Run("wait 0.3", "call ColorBlending ColorBlending.Pause");
		Color held = Get<Text>("ColorBlending").color;
		Run("wait 0.5");
		Assert.Equal(held, Get<Text>("ColorBlending").color);
		// Stop comes after Play, and the later wait shows the text settles back on white rather
		// than on the colour that was held.
		Run("call ColorBlending ColorBlending.Play", "call ColorBlending ColorBlending.Stop", "wait 0.3");
		Assert.Equal(Color.white, Get<Text>("ColorBlending").color);
	}

	[Fact]
	public void UITweenAndItsGroupMoveInThenRotateAndFadeOut()
	{
		Run("call UITween UITween.PlayTweenIn", "wait 0.8");
		Assert.Equal(100f, Get<RectTransform>("UITween").anchoredPosition.y, 3);
		Assert.Equal(100f, Get<RectTransform>("UITweenItem2").anchoredPosition.y, 3);
		Run("call UITween UITween.PlayTweenOut 0", "wait 0.8");
		Assert.Equal(90f, Get<RectTransform>("UITween").localEulerAngles.z, 2);
		Assert.Equal(0f, Get<Image>("UITween").color.a);
		// Starting the out tween 0.1 seconds into the in tween must still end fully transparent a
		// second later, so the later tween wins over the earlier one.
		Run("call UITween UITween.PlayTweenIn", "wait 0.1", "call UITween UITween.PlayTweenOut 0", "wait 1");
		Assert.Equal(0f, Get<Image>("UITween").color.a);
	}

	[Fact]
	public void TheCarPartPopupFadesInBesideItsPartAndCloses()
	{
		ToCarSelection();
		Run("call CarElementFloatPopup CarElementFloatPopup.OpenPopup", "wait 0.4");
		Assert.Equal(1f, Get<CanvasGroup>("PopupWindow").alpha);
		Run("call CarElementFloatPopup CarElementFloatPopup.ClosePopups", "wait 0.2");
		// Shown reads activeInHierarchy, so closing must deactivate the popup object itself or one
		// of its parents.
		Assert.False(Shown("CarElementFloatPopup"));
	}

	[Fact]
	public void TheChatWindowSlidesInAndTheCounterPopsOnAMessage()
	{
		CreateRoom("Chase", "C1");
		Run("click OnChatIcon", "wait 0.6");
		Assert.Equal(Vector2.zero, Get<RectTransform>("ChatHistoryWindow").anchoredPosition);
		Run("net rpc PhotonNetworkManager OnChat Bob hi", "wait 0.1");
		// Any scale other than one shows that the counter's pop was still running 0.1 seconds
		// after the message arrived.
		Assert.NotEqual(Vector3.one, Get<RectTransform>("ChatCounterText").localScale);
	}

	[Fact]
	public void PoliceLightsBlinkAndTheSirenFollowsTheSoundToggle()
	{
		CreateRoom("Chase", "C1", "click OnTogglePlayer1");
		bool was = Get<Light>("Police1/PoliceLights").enabled;
		Run("wait 0.5");
		// The enabled flag must differ after half a second, which shows the blink has flipped it.
		Assert.NotEqual(was, Get<Light>("Police1/PoliceLights").enabled);
		Assert.True(Get<AudioSource>("Police1/PoliceLights").isPlaying);
		Run("click OnPoliceSoundToggle");
		Assert.False(Get<AudioSource>("Police1/PoliceLights").isPlaying);
		Run("click OnPoliceSoundToggle");
		Assert.True(Get<AudioSource>("Police1/PoliceLights").isPlaying);
	}

	[Fact]
	public void CarPartsGoBackToTheirParentsOnAControlSwitch()
	{
		PlayOffline();
		// Both parts are first moved directly under Car1, and the L key must then put each back
		// under its own parent.
		Run("call Car1/SteeringWheel Transform.SetParent Car1", "call Car1/Lights Transform.SetParent Car1", "key L", "wait 0.1");
		Assert.Equal("SteeringColumn", Find("Car1/SteeringWheel").transform.parent.name);
		Assert.Equal("Body", Find("Car1/Lights").transform.parent.name);
	}

	[Fact]
	public void AHitPedestrianAndItsRagdollBleedForFiveSeconds()
	{
		PlayOffline();
		Run("move Pedestrian[0] 0 0 1", "wait 4.5");
		// Count matches root objects named Blood(Clone), so at 4.5 seconds there are two
		// instances, one for the pedestrian and one for its ragdoll, and at 5.5 seconds both are
		// gone.
		Assert.Equal(2, Count("Blood"));
		Run("wait 1");
		Assert.Equal(0, Count("Blood"));
	}

	[Fact]
	public void ARemotePlayersGunDirectionAndInputsFollowWhatTheOwnerSends()
	{
		CreateRoom("Chase", "C1");
		Run("net join Bob", "net spawn Bob Player 5 0 5", "wait 0.3", "net relay Player[0] Player[1]", "net rpc Player[1] SendInputDown Jump");
		// After the relay, the remote player's synced fire direction must equal the local gun's
		// forward vector, and the Jump sent by RPC must be its only pressed-down input.
		Assert.Equal(Find("Player[0]/Gun").transform.forward, Get<GunDirectionSyncher>("Player[1]").networkFireDirection);
		Assert.Equal(new[] { "Jump" }, Get<NetworkInputSyncher>("Player[1]").currentDownInput);
	}

	[Fact]
	public void PhotonMonitorLogsTheLookRayOnATap()
	{
		CreateRoom("Chase", "C1");
		Assert.Contains("Coil : 0", Run("touch 100 100"));
	}

	[Fact]
	public void IsSameOrSubclassOfMatchesBaseTypesOnly()
	{
		// Target is used as it stands: the ancestor type Component matches, while the subclass
		// RectTransform does not.
		Assert.Contains("-> true", Run("call static DOTweenAnimationExtensions.IsSameOrSubclassOf<Component> Target"));
		Assert.Contains("-> false", Run("call static DOTweenAnimationExtensions.IsSameOrSubclassOf<RectTransform> Target"));
	}

	[Fact]
	public void TheStoreExampleOpensItsWindowAndLogsStoreErrors()
	{
		// Printed holds all output since the test began, so the store window line must come from
		// start-up.
		Assert.Contains("Soomla example window opened", Printed);
		Assert.Contains("ERROR ExampleEventHandler error with code: 7", Run("store error 7"));
	}
}
