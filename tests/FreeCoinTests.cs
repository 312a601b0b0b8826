using UnityEngine.Advertisements;
using Xunit;

// Jobs 16 and 17: the video reward through the ad service, and the view-count rewards.
public class FreeCoinTests
{
	[Fact]
	public void AFinishedVideoGrantsOneOfTheFourRewardsAndCountsTheView()
	{
		UserProfile p = Play.fresh();
		p.fuel.setValue(5);
		Play.load("FreeCoin");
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
		Advertisement.result = result;
		Play.load("FreeCoin");
		Assert.Equal(message, Play.find<FreeCoinScene>().message.text);
		Assert.Equal(0, (int)p.coin + p.zombie + p.missiles.missiles[0].number + p.numberViewVideo);
		Assert.Equal(5, (int)p.fuel);
	}

	[Fact]
	public void AtAFullTankTheFuelRewardIsShownButNotAdded()
	{
		UserProfile p = Play.fresh();
		string text = "";
		for (int i = 0; i < 200 && !text.Contains("fuel"); i++)
		{
			Play.load("FreeCoin");
			text = Play.find<FreeCoinScene>().message.text;
		}
		Assert.Equal("You have received 1 fuel packs", text);
		Assert.Equal(10, (int)p.fuel);
	}
}
