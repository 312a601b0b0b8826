/*
 * Runs a screen that plays rewarded video ads and hands out tiered rewards for accumulated views.
 * Each finished ad grants a random small prize and adds one to the profile's view count. Update
 * shows only the claim button whose index equals the profile's rewardID, and enables it once the
 * count reaches that tier's requirement. Claiming through FreeCoinButton calls SaveReward, which
 * grants the tier, spends its views, moves rewardID to the next tier and saves the profile. Both
 * SaveReward and the ad callback set the static isNeedUpdate flag that Update checks before
 * redrawing the buttons.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class FreeCoinScene : MonoBehaviour {
	/// <summary>
	/// The flag is static so the static SaveReward can set it, and it starts true so the buttons
	/// are drawn on the first frame.
	/// </summary>
	private static bool isNeedUpdate = true;
	public UILabel[] numberViewLabel;
	public UIButton[] receiveButton;
	public UISprite dialog;
	public UILabel message;
	
	[HideInInspector]
	public bool isShowDialog = true;
	
	void Awake()
	{
		// This restores normal game speed, so anything here driven by scaled time runs even if the
		// time scale was 0 on entry.
		Time.timeScale = 1;
		
		// The profile is loaded in Awake, before Start shows an ad and before Update reads
		// rewardID and numberViewVideo.
		ProfileManager.init();
		AdsManager.hideBanner();
	}
	
	// Use this for initialization
	void Start () 
	{
		ViewAds();
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(isNeedUpdate) 
		{
			for(int i = 0; i < receiveButton.Length; i++) 
			{
				// Only the button for the current tier (rewardID) is shown and every other tier's
				// button is hidden, so tiers are claimed strictly in order.
				if(i != ProfileManager.userProfile.rewardID)
				{
					receiveButton[i].gameObject.SetActive(false);
				}
				else
				{
					receiveButton[i].gameObject.SetActive(true);
					// The label shows views against the requirement, so 4 views at tier 1, which
					// needs 3, reads 4/3.
					numberViewLabel[i].text = ProfileManager.userProfile.numberViewVideo + "/" + GetRequiredNumberView(i);
					// Enabled once enough views are counted, the same rule FreeCoinButton applies.
					receiveButton[i].SetState(ProfileManager.userProfile.numberViewVideo >= GetRequiredNumberView(i) ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled, true);
				}
			}
		}
	}
	
	public void ViewAds()
	{
		// This notifies a Java-side class through Unity's Android bridge, then shows an ad with a
		// null placement id and HandleShowResult as the callback.
		AndroidJavaClass activityClass				= new AndroidJavaClass("com.gamemenu.engine.SDK");
		activityClass.CallStatic("onShowVideo");
		Advertisement.Show(null, new ShowOptions { resultCallback = HandleShowResult });
	}
	
	public void back() 
	{
		AutoFade.LoadLevel("Shop");
	}
	
	public void showDialog(string text) 
	{
		dialog.gameObject.SetActive(true);
		message.text = text;
		isShowDialog = true;
	}
	
	public void closeDialog() 
	{
		dialog.gameObject.SetActive(false);
		isShowDialog = false;
	}
	
	/// <summary>
	/// This maps a tier id from 0 to 12 to the views it costs, and ids outside that range keep the
	/// initial 0.
	/// </summary>
	public static int GetRequiredNumberView(int id){
		int validReviewNumber = 0;
		
		switch(id) {
		case 0:
			validReviewNumber = 1;
			break;
		case 1:
			validReviewNumber = 3;
			break;
		case 2:
			validReviewNumber = 5;
			break;
		case 3:
			validReviewNumber = 10;
			break;
		case 4:
			validReviewNumber = 15;
			break;
		case 5:
			validReviewNumber = 20;
			break;
		case 6:
			validReviewNumber = 10;
			break;
		case 7:
			validReviewNumber = 15;
			break;
		case 8:
			validReviewNumber = 20;
			break;
		case 9:
			validReviewNumber = 20;
			break;
		case 10:
			validReviewNumber = 15;
			break;
		case 11:
			validReviewNumber = 30;
			break;
		case 12:
			validReviewNumber = 50;
			break;
		}
		
		return validReviewNumber;
	}
	
	/// <summary>
	/// The message text for each tier id matches SaveReward and GetRequiredNumberView case by case.
	/// </summary>
	public static string GetRewardMessage(int id){
		string rewardMessage = string.Empty;
		
		switch(id) {
		case 0:
			rewardMessage = "You have received 2 fuel packs";
			break;
		case 1:
			rewardMessage = "You have received 4 fuel packs";
			break;
		case 2:
			rewardMessage = "You have received 10 fuel packs";
			break;
		case 3:
			rewardMessage = "You have received 20 missiles";
			break;
		case 4:
			rewardMessage = "You have received 50 missiles";
			break;
		case 5:
			rewardMessage = "You have received 100 missiles";
			break;
		case 6:
			rewardMessage = "You have received 20 nitro tanks";
			break;
		case 7:
			rewardMessage = "You have received 50 nitro tanks";
			break;
		case 8:
			rewardMessage = "You have received 100 nitro tanks";
			break;
		case 9:
			rewardMessage = "You have received 10 medic kits";
			break;
		case 10:
			rewardMessage = "You have received 1000 zombie heads";
			break;
		case 11:
			rewardMessage = "You have received 5000 zombie heads";
			break;
		case 12:
			rewardMessage = "You have received 10000 zombie heads";
			break;
		}
		
		return rewardMessage;
	}
	
	public static void SaveReward(int id){
		switch(id) {
		case 0:
			// Fuel is capped at 10, so adding 2 to 9 stores 10.
			int freeFuelX2		= ProfileManager.userProfile.fuel;
			freeFuelX2			+= 2;
			if(freeFuelX2 > 10)
				freeFuelX2		= 10;
			ProfileManager.userProfile.fuel.setValue(freeFuelX2);
			break;
		case 1:
			int freeFuelX4		= ProfileManager.userProfile.fuel;
			freeFuelX4			+= 4;
			if(freeFuelX4 > 10)
				freeFuelX4		= 10;
			ProfileManager.userProfile.fuel.setValue(freeFuelX4);
			break;
		case 2:
			int freeFuelX10		= ProfileManager.userProfile.fuel;
			freeFuelX10			+= 10;
			if(freeFuelX10 > 10)
				freeFuelX10		= 10;
			ProfileManager.userProfile.fuel.setValue(freeFuelX10);
			break;
		case 3:
			// Missile rewards go to the first missile type, and missile counts are saved through
			// their own call rather than through setValue.
			ProfileManager.userProfile.missiles.missiles[0].number += 20;
			ProfileManager.userProfile.saveMissileData();
			break;
		case 4:
			ProfileManager.userProfile.missiles.missiles[0].number += 50;
			ProfileManager.userProfile.saveMissileData();
			break;
		case 5:
			ProfileManager.userProfile.missiles.missiles[0].number += 100;
			ProfileManager.userProfile.saveMissileData();
			break;
		case 6:
			ProfileManager.userProfile.numberHeadStart.setValue(ProfileManager.userProfile.numberHeadStart + 20);
			break;
		case 7:
			ProfileManager.userProfile.numberHeadStart.setValue(ProfileManager.userProfile.numberHeadStart + 50);
			break;
		case 8:
			ProfileManager.userProfile.numberHeadStart.setValue(ProfileManager.userProfile.numberHeadStart + 100);
			break;
		case 9:
			ProfileManager.userProfile.numberHealthPotion.setValue(ProfileManager.userProfile.numberHealthPotion + 10);
			break;
		case 10:
			ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 1000);
			break;
		case 11:
			ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 5000);
			break;
		case 12:
			ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 10000);
			break;
		}
		
		// This spends the tier's views and advances rewardID so Update shows the next tier; for
		// example, 12 views at tier 3 leaves 2 views and tier 4, and then everything is saved.
		int requiredNumberView = GetRequiredNumberView(id);
		ProfileManager.userProfile.numberViewVideo.setValue(ProfileManager.userProfile.numberViewVideo - requiredNumberView);
		ProfileManager.userProfile.rewardID.setValue(ProfileManager.userProfile.rewardID + 1);
		ProfileManager.saveAll();
		
		isNeedUpdate = true;
	}
	
	void HandleShowResult(ShowResult result) 
	{
		switch(result)
		{
		case ShowResult.Failed:
			showDialog("No internet connection!");
			break;
		case ShowResult.Skipped:
			showDialog("Unfortunately, an error has occured. You haven't received reward!");
			break;
		case ShowResult.Finished:
			// The int overload of Random.Range returns 0 to 99, so each of the four branches below
			// is picked for 25 of the 100 values.
			float rewardPercent = Random.Range(0,100);
			if(rewardPercent < 25)
			{
				ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 100);
				showDialog("You have received 100 coins");
			}
			else if(rewardPercent < 50)
			{
				ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 100);
				showDialog("You have received 100 zombie medals");
			}
			else if(rewardPercent < 75)
			{
				// Fuel is raised only when below the cap of 10, but the message is shown either
				// way.
				if(ProfileManager.userProfile.fuel < 10)
				{
					ProfileManager.userProfile.fuel.setValue(ProfileManager.userProfile.fuel + 1);
				}
				showDialog("You have received 1 fuel packs");
			}
			else
			{
				ProfileManager.userProfile.missiles.missiles[0].number += 5;
				ProfileManager.userProfile.saveMissileData();
				showDialog("You have received 5 missiles (Type: AA-13 Arrow)");
			}
			// Only a finished ad adds a view toward the tiers, while failed or skipped ads just
			// show a message.
			ProfileManager.userProfile.numberViewVideo.setValue(ProfileManager.userProfile.numberViewVideo + 1);
			isNeedUpdate = true;
			
			ProfileManager.saveAll();
			break;
		}
	}
}
