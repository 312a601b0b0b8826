/*
 * Sells four consumable power-ups for coins and shows how many of each the player owns. init fills
 * the four labels from the user profile. Each buy method spends 100 coins for one more item and
 * updates its label. If the player has fewer than 100 coins, it opens the Payment scene on the
 * coin tab instead.
 */
using UnityEngine;

public class PowerUpPanel : BaseShopPanel
{
    public UILabel numberMissileBox, numberHealthPotion, numberHeadStart, numberDoubleReward;

    public void init()
    {
        numberMissileBox.text = "Currently owned: " + ProfileManager.userProfile.numberMissileBox;
        numberHealthPotion.text = "Currently owned: " + ProfileManager.userProfile.numberHealthPotion;
        numberHeadStart.text = "Currently owned: " + ProfileManager.userProfile.numberHeadStart;
        numberDoubleReward.text = "Currently owned: " + ProfileManager.userProfile.numberDoubleReward;
    }

    /// <summary>
    /// Exactly 100 coins is enough: 250 coins and 3 boxes become 150 and 4, while 99 coins changes
    /// nothing and opens the Payment scene. The label is rebuilt after setValue so it shows the new
    /// count.
    /// </summary>
    public void buyMissileBox()
    {
        if (ProfileManager.userProfile.coin >= 100)
        {
            ProfileManager.userProfile.numberMissileBox.setValue(ProfileManager.userProfile.numberMissileBox + 1);
            ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - 100);
            numberMissileBox.text = "Currently owned: " + ProfileManager.userProfile.numberMissileBox;
        }
        else
        {
            PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
        }
    }

    /// <summary>
    /// The other three buy methods follow the same 100-coin rule and differ only in the profile
    /// count and label they change.
    /// </summary>
    public void buyHealthPotion()
    {
        if (ProfileManager.userProfile.coin >= 100)
        {
            ProfileManager.userProfile.numberHealthPotion.setValue(ProfileManager.userProfile.numberHealthPotion + 1);
            ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - 100);
            numberHealthPotion.text = "Currently owned: " + ProfileManager.userProfile.numberHealthPotion;
        }
        else
        {
            PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
        }
    }

    public void buyHeadStart()
    {
        if (ProfileManager.userProfile.coin >= 100)
        {
            ProfileManager.userProfile.numberHeadStart.setValue(ProfileManager.userProfile.numberHeadStart + 1);
            ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - 100);
            numberHeadStart.text = "Currently owned: " + ProfileManager.userProfile.numberHeadStart;
        }
        else
        {
            PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
        }
    }

    public void buyDoubleReward()
    {
        if (ProfileManager.userProfile.coin >= 100)
        {
            ProfileManager.userProfile.numberDoubleReward.setValue(ProfileManager.userProfile.numberDoubleReward + 1);
            ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - 100);
            numberDoubleReward.text = "Currently owned: " + ProfileManager.userProfile.numberDoubleReward;
        }
        else
        {
            PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
        }
    }
}
