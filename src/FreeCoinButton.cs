/*
 * Reward claim button that, once enough ad views are banked for its id, shows the reward message
 * and saves the reward.
 */
using UnityEngine;

public class FreeCoinButton : MonoBehaviour {
	public FreeCoinScene freeCoinScene;
	public int id;
	
	public void OnClick()
	{
		int validReviewNumber = FreeCoinScene.GetRequiredNumberView(id);
		if(ProfileManager.userProfile.numberViewVideo >= validReviewNumber)
		{
			freeCoinScene.showDialog(FreeCoinScene.GetRewardMessage(id));
			FreeCoinScene.SaveReward(id);
		}
	}
}
