using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The video reward through the ad service, and the view-count rewards.
public class FreeCoinTests
{
	[Fact]
	public void AFinishedVideoGrantsOneOfTheFourRewardsAndCountsTheView()
	{
		UserProfile p = Play.fresh();
		// Below the full tank of 10, so a fuel reward shows up as 6.
		p.fuel.setValue(5);
		Play.load("FreeCoin");
		// Exactly one of the four counters must have moved, whichever reward the random draw
		// picked.
		int granted = (p.coin == 100 ? 1 : 0) + (p.zombie == 100 ? 1 : 0) + (p.fuel == 6 ? 1 : 0) + (p.missiles.missiles[0].number == 5 ? 1 : 0);
		Assert.Equal(1, granted);
		Assert.Equal(1, (int)p.numberViewVideo);
		FreeCoinScene scene = Play.find<FreeCoinScene>();
		Assert.True(scene.dialog.gameObject.activeSelf);
		Assert.StartsWith("You have received", scene.message.text);
	}

	[Theory]
	[InlineData(ShowResult.Failed, "No internet connection!")]
	[InlineData(ShowResult.Skipped, "Unfortunately, an error has occured. You haven't received reward!")]
	public void AFailedOrSkippedVideoShowsWhyAndGrantsNothing(ShowResult result, string message)
	{
		UserProfile p = Play.fresh();
		p.fuel.setValue(5);
		// Set after fresh, which resets the result to Finished.
		Advertisement.result = result;
		Play.load("FreeCoin");
		Assert.Equal(message, Play.find<FreeCoinScene>().message.text);
		// Coins, zombies, the first missile count and the view counter must all stay at their
		// fresh value of 0.
		Assert.Equal(0, (int)p.coin + p.zombie + p.missiles.missiles[0].number + p.numberViewVideo);
		Assert.Equal(5, (int)p.fuel);
	}

	[Fact]
	public void AtAFullTankTheFuelRewardIsShownButNotAdded()
	{
		UserProfile p = Play.fresh();
		string text = "";
		// The reward is drawn at random from four, so 200 loads make missing the fuel reward about
		// (3/4)^200 unlikely; the fresh tank is already at 10.
		for (int i = 0; i < 200 && !text.Contains("fuel"); i++)
		{
			Play.load("FreeCoin");
			text = Play.find<FreeCoinScene>().message.text;
		}
		Assert.Equal("You have received 1 fuel packs", text);
		Assert.Equal(10, (int)p.fuel);
	}

	[Fact]
	public void OnlyTheCurrentRewardShowsAndClaimingSpendsItsViews()
	{
		UserProfile p = Play.fresh();
		p.rewardID.setValue(2);
		p.numberViewVideo.setValue(6);
		p.fuel.setValue(1);
		// A failed video adds no view, so the count stays at the 6 set above.
		Advertisement.result = ShowResult.Failed;
		Play.load("FreeCoin");
		FreeCoinScene s = Play.find<FreeCoinScene>();
		Assert.True(s.receiveButton[2].gameObject.activeSelf);
		Assert.False(s.receiveButton[1].gameObject.activeSelf);
		Assert.False(s.receiveButton[3].gameObject.activeSelf);
		// Reward 2 needs 5 views, and the label shows the views held over that need.
		Assert.Equal("6/5", s.numberViewLabel[2].text);
		Play.click<FreeCoinScene>("closeDialog");
		Assert.False(s.dialog.gameObject.activeSelf);

		// Claiming spends the 5 views (6 to 1), grants the fuel and moves on to reward 3, which
		// needs 10.
		Play.click<FreeCoinButton>("OnClick");
		Assert.Equal(10, (int)p.fuel);
		Assert.Equal(1, (int)p.numberViewVideo);
		Assert.Equal(3, (int)p.rewardID);
		Assert.Equal("You have received 10 fuel packs", s.message.text);
		Assert.True(s.receiveButton[3].gameObject.activeSelf);
		Assert.Equal("1/10", s.numberViewLabel[3].text);

		// With 1 of 10 views the claim changes nothing.
		Play.click<FreeCoinButton>("OnClick");
		Assert.Equal(3, (int)p.rewardID);
		Assert.Equal(0, p.missiles.missiles[0].number);
		p.numberViewVideo.setValue(10);
		Play.click<FreeCoinButton>("OnClick");
		Assert.Equal(20, p.missiles.missiles[0].number);
		Assert.Equal(0, (int)p.numberViewVideo);
		Play.click<FreeCoinScene>("back");
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void EachRewardGoesToItsOwnCounter()
	{
		UserProfile p = Play.fresh();
		p.numberViewVideo.setValue(100);
		// The four calls together spend 80 views, from 100 down to 20, and leave rewardID at 4.
		FreeCoinScene.SaveReward(4);
		FreeCoinScene.SaveReward(7);
		FreeCoinScene.SaveReward(9);
		FreeCoinScene.SaveReward(11);
		Assert.Equal(50, p.missiles.missiles[0].number);
		Assert.Equal(50, (int)p.numberHeadStart);
		Assert.Equal(10, (int)p.numberHealthPotion);
		Assert.Equal(5000, (int)p.zombie);
		Assert.Equal(20, (int)p.numberViewVideo);
		Assert.Equal(4, (int)p.rewardID);
	}
}
