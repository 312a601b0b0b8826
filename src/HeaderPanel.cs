/*
 * Keeps the shop header in step with the user profile: coin and zombie totals, the fuel gauge and
 * a countdown to the next fuel unit. init draws the starting values and caches the totals. Update
 * then adds fuel for the time passed since lastGenFuel, and it redraws the totals only when they
 * differ from the cache. The buy buttons open the Payment scene on a given tab unless RollGift is
 * rolling, and the other buttons hand off to native SDK calls or to the Menu.
 */
using System;
using UnityEngine;

public class HeaderPanel : BaseShopPanel
{
    public UILabel coinLabel, zombieLabel, minuteLabel, secondLabel;
    public UISprite timeSprite, fuelSprite;

    /// <summary>
    /// Last values drawn. They are compared every frame so the labels are reformatted only after a
    /// change.
    /// </summary>
    private int tempCoin, tempZombie;

    public void init()
    {
        // Fuel holds at most 10 units, so the gauge fill is fuel divided by 10; 4 units give 0.4.
        fuelSprite.fillAmount = ProfileManager.userProfile.fuel / 10.0f;
        
        coinLabel.text = String.Format("{0:n00}", ProfileManager.userProfile.coin);
        tempCoin = ProfileManager.userProfile.coin;

        zombieLabel.text = String.Format("{0:n00}", ProfileManager.userProfile.zombie);
        tempZombie = ProfileManager.userProfile.zombie;
    }

    public void Update()
    {
        if (ProfileManager.userProfile.fuel == 10)
        {
            timeSprite.gameObject.SetActive(false);
            fuelSprite.fillAmount = 1.0f;
        }
        else
        {
            timeSprite.gameObject.SetActive(true);
            TimeSpan workingTime = new TimeSpan(DateTime.Now.Ticks - ProfileManager.userProfile.lastGenFuel.Data.Ticks);
            // Number of whole regeneration intervals passed. The int cast truncates the seconds
            // before the division, so with a delta of 300 and 650 seconds passed, genFuel is 2.
            int genFuel = (int)workingTime.TotalSeconds / MenuData.FUEL_REGEN_DELTA;
            if (genFuel > 0)
            {
                int temp = ProfileManager.userProfile.fuel + genFuel;
                if (temp > 10)
                {
                    temp = 10;
                }
                ProfileManager.userProfile.fuel.setValue(temp);
                // The countdown restarts from now, so time beyond the whole intervals counted is
                // not carried forward.
                ProfileManager.userProfile.lastGenFuel.setValue(DateTime.Now);

                fuelSprite.fillAmount = ProfileManager.userProfile.fuel / 10.0f;
            }

            // Time left in the current interval, shown as two-digit minutes and seconds. A delta
            // of 300 with 120 seconds passed shows 03:00.
            TimeSpan remainTime = TimeSpan.FromSeconds(MenuData.FUEL_REGEN_DELTA) - new TimeSpan(DateTime.Now.Ticks - ProfileManager.userProfile.lastGenFuel.Data.Ticks);

            minuteLabel.text = String.Format("{0:00}", remainTime.Minutes);
            secondLabel.text = String.Format("{0:00}", remainTime.Seconds);
        }


        if (tempCoin != ProfileManager.userProfile.coin)
        {
            coinLabel.text = String.Format("{0:n00}", ProfileManager.userProfile.coin);
            tempCoin = ProfileManager.userProfile.coin;
        }

        if (tempZombie != ProfileManager.userProfile.zombie)
        {
			zombieLabel.text = String.Format("{0:n00}", ProfileManager.userProfile.zombie);
            tempZombie = ProfileManager.userProfile.zombie;
        }
    }

    public void buyMoreCoin()
    {
		// Header buttons are ignored while RollGift reports a roll in progress.
		if(RollGift.isRolling)
		{return;}
        menu.soundManager.playClick();
        PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
        Debug.Log("Buy coin");
    }

    public void buyMoreZombie()
    {
        if(RollGift.isRolling)
		{return;}
		menu.soundManager.playClick();
        PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.ZOMBIE);
        Debug.Log("Buy zombie");
    }

    public  void buyMoreFuel()
    {
        if(RollGift.isRolling)
		{return;}
		menu.soundManager.playClick();
        PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.FUEL);
        Debug.Log("Buy fuel");
    }

    /// <summary>
    /// Builds a new handle on the native SDK class and calls one static method by name; the three
    /// methods below work the same way.
    /// </summary>
    public void openLeaderboard()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShowLeaderboard");
    }

    public void openMoreGames()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShowMore");
    }

    public void openShare()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onShare");
    }

    public void rateUs()
    {
        AndroidJavaClass sdk = new AndroidJavaClass("com.jalnevex.engine.SDK");
        sdk.CallStatic("onRate");
    }

    public void openOption()
    {
        if (RollGift.isRolling)
            return;

        // Any open case panel is closed before the option screen opens.
        menu.CloseOpenCasePanel();
        menu.soundManager.playClick();
        menu.openOption();
    }
}
