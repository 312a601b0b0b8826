/*
 * Gift slot machine started from the spin button. A click pays 250 coins or uses the free roll,
 * picks the prize up front by weighted chance, and starts the reel at speed 1500. Update scrolls
 * the items left and moves each one that crosses deadLine to 210 units right of the rightmost
 * item. When the prize's matching item wraps, its look is copied onto the result slot, items[9].
 * After item 0 has wrapped three times the reel slows to 50, then stops once items[9] is below x
 * 1, and the prize is awarded and saved.
 */
using UnityEngine;
using System;

public class RollGift : MonoBehaviour {

	public GameObject freeLookCamera;
	public GameObject parentGameObj;
	public UILabel buttonSpinText;
	public GameObject[] items;
	/// <summary>
	/// Item GameObject names are compared with these member names, so a prize appears in the result
	/// slot only if some item is named exactly like its member.
	/// </summary>
	private enum Gift {Coin100 = 0, Coin300 = 1, Coin1000 = 2, Coin3000 = 3, Fuel = 4, Zombie100 = 5, Zombie300 = 6, Zombie1000 = 7, Zombie3000 = 8, HeadStart = 9, HPBox = 10, Ammo = 11, X2 = 12, None = 13}
	private UIButton btnSpin;
	private int lastItem = 9;
	private int countRoll = 0;
	private float speed = 0.0f;
	private bool stop = true;
	private UISprite resultSlot;
	private UILabel resultSlotText;
	private Gift aGift;
	public static bool isRolling = false;
	public static bool isFreeRoll = false;
	
	/// <summary>
	/// Static and computed only on the first enable, so every later enable lays the items out from
	/// the same left bound even after the reel has moved them.
	/// </summary>
	private static float deadLine = 999f;

	void Start () 
	{
		// lastItem holds the index of the rightmost item, the anchor that a wrapped item is placed
		// beside.
		lastItem = items.Length - 1;
		countRoll = 0;
		speed = 0.0f;
		stop = true;
		isRolling = false;
		btnSpin = GetComponent<UIButton>();
		if(isFreeRoll)
		{
			buttonSpinText.text = "FREE";
		}
		else
		{
			buttonSpinText.text = "250";
		}
	}

	void OnEnable()
	{
		freeLookCamera.SetActive(false);
		lastItem = items.Length - 1;
		// find dealine
		if(deadLine == 999f)
		{
			deadLine = items[0].transform.localPosition.x - 555f;
		}

		// make it random
		RandomExtent.Shuffle(items);
		for (int i = 0; i<items.Length; i++)
		{
			Vector3 temp = items[i].transform.localPosition;
			// Since deadLine = x0 - 555, item i lands at x0 + 210 * i, where x0 is the x of
			// whichever item was first in the array on the first enable. With x0 = 0, items sit at
			// 0, 210, 420… and the wrap line is at -555.
			temp.x = deadLine + 555f + 210 * i;
			items[i].transform.localPosition = temp;
		}
		// Index 9 is read after the shuffle, so the result slot is whichever item ends up tenth,
		// and its sprite and label get overwritten with the prize.
		resultSlot = items[9].GetComponentInChildren<UISprite>();
		resultSlotText = items[9].GetComponentInChildren<UILabel>();
		aGift = Gift.None;
	}
	
	void Update () 
	{
		if(stop && isRolling)
		{
			// Stopping needs both conditions: speed is down at the 50 floor and the result slot
			// has slid left past x 1. Until then the reel keeps creeping along at 50.
			if(speed <= 50)
			{
				Vector3 temp = items[9].transform.localPosition;
				if( temp.x < 1)
				{
					speed = 0;
					isRolling = false;
					stop = false;
					countRoll = 0;
					
					switch(aGift)
					{
					case Gift.Coin100:
						ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 100);
						break;
					case Gift.Coin300:
						ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 300);
						break;
					case Gift.Coin1000:
						ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 1000);
						break;
					case Gift.Coin3000:
						ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 3000);
						break;
					case Gift.Fuel:
						// Fuel is set to 10 rather than added to.
						ProfileManager.userProfile.fuel.setValue(10);
						break;
					case Gift.Zombie100:
						ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 100);
						break;
					case Gift.Zombie300:
						ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 300);
						break;
					case Gift.Zombie1000:
						ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 1000);
						break;
					case Gift.Zombie3000:
						ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 3000);
						break;
					case Gift.HeadStart:
						ProfileManager.userProfile.numberHeadStart.setValue(ProfileManager.userProfile.numberHeadStart + 1);
						break;
					case Gift.HPBox:
						ProfileManager.userProfile.numberHealthPotion.setValue(ProfileManager.userProfile.numberHealthPotion + 1);
                        break;
					case Gift.Ammo:
						ProfileManager.userProfile.numberMissileBox.setValue(ProfileManager.userProfile.numberMissileBox + 1);
						break;
					case Gift.X2:
						ProfileManager.userProfile.numberDoubleReward.setValue(ProfileManager.userProfile.numberDoubleReward + 1);
						break;
                    default :
                    	break;
					}
					ProfileManager.saveAll();
					buttonSpinText.text = "250";
                    btnSpin.isEnabled = true;
					return;
				}
			}
			// Deceleration is 122 per second, so going from 1500 to the floor takes (1500 - 50) /
			// 122 ≈ 11.9 s.
			speed -= 122f * Time.deltaTime;
			if(speed < 50)
			{
				speed = 50;
			}
		}
		if(speed > 0)
		{
			for (int i = 0; i<items.Length; i++)
			{
				Vector3 temp = items[i].transform.localPosition;
				temp.x -= speed * Time.deltaTime;
				if(temp.x <= deadLine)
				{
					if(items[i].name.Equals(aGift.ToString()))
					{
						resultSlot.atlas = items[i].GetComponentInChildren<UISprite>().atlas;
						resultSlot.spriteName = items[i].GetComponentInChildren<UISprite>().spriteName;
						resultSlotText.text = items[i].GetComponentInChildren<UILabel>().text;
					}
					// Placing the item 210 past the current rightmost keeps the spacing even, and
					// the item then becomes the new rightmost.
					items[i].transform.localPosition = items[lastItem].transform.localPosition + (Vector3.right)*210f;
					lastItem = i;
				}
				else
				{
					items[i].transform.localPosition = temp;
				}
				
				// One pass is counted each time item 0 wraps, so stop comes after three passes.
				if(i == 0 && temp.x <= deadLine)
				{
					countRoll++;
					if(countRoll == 3)
					{
						stop = true;
					}
				}
			}
		}	
	}
	
	void OnClick()
	{
		if(!isRolling)
		{	
			if(isFreeRoll)
			{
				// roll for free
				isFreeRoll = false;
				// The free roll is spent before spinning, and the time it was used is stored as
				// ticks in player preferences.
				PlayerPrefs.SetString("occsgo", DateTime.Now.Ticks.ToString());
				PlayerPrefs.Save();
				RollGiftMachine();
				
			}
			else
			{
				// Without at least 250 coins the click does nothing.
				if((ProfileManager.userProfile.coin) >= 250)
                {
					ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - 250);
					ProfileManager.saveAll();
					RollGiftMachine();
                }
            }
            
        }
    }
    
    private void RollGiftMachine()
    {
    	btnSpin.isEnabled = false;
		// Range(0, 100) yields 0–99, so the bands give 12% each to Coin100, Zombie100, HeadStart,
		// Ammo, HPBox and X2. Coin300 gets 10% and Zombie300 11%, Coin1000 and Zombie1000 2% each,
		// and Coin3000, Zombie3000 and Fuel 1% each.
		int myGift = UnityEngine.Random.Range(0,100);
		if(myGift < 12)
			aGift = Gift.Coin100;
		if((myGift >= 12) && (myGift < 24))
			aGift = Gift.Zombie100;
		if((myGift >= 24) && (myGift < 36))
			aGift = Gift.HeadStart;
		if((myGift >= 36) && (myGift < 48))
			aGift = Gift.Ammo;
		if((myGift >= 48) && (myGift < 60))
			aGift = Gift.HPBox;
		if((myGift >= 60) && (myGift < 72))
			aGift = Gift.X2;
		if((myGift >= 72) && (myGift < 82))
			aGift = Gift.Coin300;
		if((myGift >= 82) && (myGift < 93))
			aGift = Gift.Zombie300;
		if((myGift >= 93) && (myGift < 95))
			aGift = Gift.Coin1000;
		if((myGift >= 95) && (myGift < 97))
			aGift = Gift.Zombie1000;
		if(myGift == 97)
			aGift = Gift.Coin3000;
		if(myGift == 98)
			aGift = Gift.Zombie3000;
		if(myGift == 99)
			aGift = Gift.Fuel;
		Debug.Log(aGift);
		// The button stays disabled until Update awards the prize. Clearing stop lets the
		// three-wrap count end the fast phase.
		isRolling = true;
		stop = false;
		speed = 1500;
    }

}
