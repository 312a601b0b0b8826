/*
 * Shows the three chapter maps with locked or unlocked art and marks the selected one. init reads
 * the unlock flags from the user profile and reselects the last played map. The chooseMap handlers
 * either select an unlocked map or open a confirmation dialog, and they record in mapNeedUnlock
 * which chapter that dialog offers. unlockMap, the dialog's confirm, spends zombie currency on
 * that chapter or sends the player to the Payment scene, and closeUnlockMap only hides the dialog.
 * Every selection goes through selectMap, which updates MenuData and the saved profile together.
 */
using UnityEngine;

public class ChooseMapPanel : BaseShopPanel
{
    public UISprite map2_unlocked, map2_locked;
    public UISprite map3_unlocked, map3_locked;
    public UISprite chooseMapDialog;
    public UILabel unlockNotice, unlockPrice;

    public UILabel[] selectLabel;

    /// <summary>
    /// Chapter the open dialog offers. Only a full-version player's tap on a locked map sets it,
    /// and unlockMap reads it.
    /// </summary>
    private MenuData.MAP mapNeedUnlock;

    public void init()
    {
        if (ProfileManager.userProfile.isMap2_Unlocked)
        {
            map2_unlocked.gameObject.SetActive(true);
            map2_locked.gameObject.SetActive(false);
        }
        else
        {
            map2_unlocked.gameObject.SetActive(false);
            map2_locked.gameObject.SetActive(true);
        }

        if (ProfileManager.userProfile.isMap3_Unlocked)
        {
            map3_unlocked.gameObject.SetActive(true);
            map3_locked.gameObject.SetActive(false);
        }
        else
        {
            map3_unlocked.gameObject.SetActive(false);
            map3_locked.gameObject.SetActive(true);
        }
        // Restores the highlight and MenuData.selected_map from the saved index, so the screen
        // opens on the map played last.
        selectMap(ProfileManager.userProfile.lastPlayedMap);
    }

    public void chooseMap_1()
    {
        selectMap(0);
    }

    public void chooseMap_2()
    {
        if (ProfileManager.userProfile.isMap2_Unlocked)
        {
            selectMap(1);
        }
        else
        {
			if (ProfileManager.userProfile.isFullVersion) {
				chooseMapDialog.gameObject.SetActive (true);
	            unlockNotice.text = "Do you want to unlock\n chapter 2?";
	            unlockPrice.text = "3000";
				mapNeedUnlock = MenuData.MAP.CHAPTER_2;
			} else {
				chooseMapDialog.gameObject.SetActive (true);
				unlockNotice.text = "Buy full version to\nunlock this feature?";
				unlockPrice.text = "GET";
			}
        }
    }

    public void chooseMap_3()
    {
        if (ProfileManager.userProfile.isMap3_Unlocked)
        {
            selectMap(2);
        }
        else
        {
			if (ProfileManager.userProfile.isFullVersion) {
				chooseMapDialog.gameObject.SetActive (true);
	            unlockNotice.text = "Do you want to unlock\n chapter 3?";
	            unlockPrice.text = "5000";
				mapNeedUnlock = MenuData.MAP.CHAPTER_3;
			} else {
				chooseMapDialog.gameObject.SetActive (true);
				unlockNotice.text = "Buy full version to\nunlock this feature?";
				unlockPrice.text = "GET";
			}
        }
    }

    /// <summary>
    /// Charges the price shown in the dialog: 3000 zombies for chapter 2 or 5000 for chapter 3.
    /// With 3500 zombies, unlocking chapter 2 leaves 500; with 2999 nothing changes and the Payment
    /// scene opens on the zombie tab. The dialog is hidden in every case, and PlayerPrefs.Save then
    /// writes the new flag and balance to disk.
    /// </summary>
    public void unlockMap()
    {
        switch(mapNeedUnlock)
        {
            case MenuData.MAP.CHAPTER_2 :
                if (ProfileManager.userProfile.zombie >= 3000)
                {
                    map2_unlocked.gameObject.SetActive(true);
                    map2_locked.gameObject.SetActive(false);
                    selectMap(1);
                    ProfileManager.userProfile.isMap2_Unlocked.setValue(true);
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie - 3000);
                }else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.ZOMBIE);
                }
                break;
            case MenuData.MAP.CHAPTER_3:
                if (ProfileManager.userProfile.zombie >= 5000)
                {
                    map3_unlocked.gameObject.SetActive(true);
                    map3_locked.gameObject.SetActive(false);
                    selectMap(2);
                    ProfileManager.userProfile.isMap3_Unlocked.setValue(true);
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie - 5000);
                }
                else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.ZOMBIE);
                }
                break;
            default :
                MenuData.buyFullVersion();
                break;
        }
        chooseMapDialog.gameObject.SetActive(false);

        PlayerPrefs.Save();
    }

    public void closeUnlockMap()
    {
        chooseMapDialog.gameObject.SetActive(false);
    }

    /// <summary>
    /// The index 0, 1 or 2 is cast straight to MenuData.MAP and also used as a position in
    /// selectLabel. For map 1 only selectLabel[1] stays active, and an index with no matching label
    /// hides them all.
    /// </summary>
    private void selectMap(int map)
    {
        MenuData.selected_map = (MenuData.MAP)map;
        ProfileManager.userProfile.lastPlayedMap.setValue(map);
        for (int i = 0; i < selectLabel.Length; i++)
        {
            if (i == map)
            {
                selectLabel[i].gameObject.SetActive(true);
            }
            else
            {
                selectLabel[i].gameObject.SetActive(false);
            }
        }
    }
}
