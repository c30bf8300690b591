/*
 * Checks that saved choices survive a restart: tuning text and suspension, clothes, and rewards
 * already taken. Each test changes something, calls Restart, which keeps the save folder but
 * rebuilds everything, then returns to car selection and reads back the result.
 */
using Xunit;

/// <summary>
/// What the player saved comes back after a restart (same save folder, everything rebuilt).
/// </summary>
public class SaveRuleTests : GameTest
{
	[Fact]
	public void ATunedCarComesBackAfterARestart()
	{
		ToCarSelection();
		Run("click OnTuning", "type InputFieldText SPEED", "click OnSuspension", "slide RearSuspension 0.1", "click SuspensionView/OnBack");
		Restart();
		ToCarSelection();
		SelectionCar car = Get<SelectionCar>("Car1");
		Assert.Equal("SPEED", car.textWriting.text);
		Assert.Equal(0.1f, car.info.rearSuspension);
	}

	[Fact]
	public void ClothesComeBackAfterARestart()
	{
		ToCarSelection();
		Run("click CharacterSelectionButton", "wait 0.6", "click OnClothingType0", "click OnArrowRight", "click OnDone", "wait 0.7");
		Restart();
		ToCarSelection();
		Assert.True(Shown("PlayerSelectionController/Preset1"));
	}

	[Fact]
	public void RewardsTakenStayTakenAfterARestart()
	{
		ToCarSelection();
		// Rating and following are taken once before the restart. After it, the rate button stays
		// hidden and following again adds nothing, so the cash total stays at 2000.
		Run("click OnRateButton", "click OnRateUS", "click OnFollow", "click FollowOnTwitter");
		Restart();
		ToCarSelection();
		Assert.False(Shown("RateUsButton"));
		Run("click OnFollow", "click FollowOnTwitter");
		Assert.Equal(2000, Cash);
	}
}
