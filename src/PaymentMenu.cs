/*
 * Drives the Payment scene, which shows one purchase tab at a time: coin, zombie, fuel or gift
 * code. Other screens call the static loadPaymentMenu, which stores the wanted tab in paymentType
 * before the scene loads. Start then shows that tab, and the choose handlers switch it later. Buy
 * buttons pass store product ids to AndroidPaymentHandler, and redeemed gift codes come back
 * through onGiftCodeResultReceived, which credits the user profile and saves it.
 */
using System;
using UnityEngine;
using com.dev.util.giftcode;

public class PaymentMenu : MonoBehaviour {
	
	public GiftCodeResourcesManager resourcesManager;
	
	public enum PAYMENT_TYPE {
		
		FUEL, COIN, ZOMBIE, GIFT_CODE
	}
    /// <summary>
    /// Static, so the tab requested before the scene change is still set when this scene's Start
    /// reads it.
    /// </summary>
    public static PAYMENT_TYPE paymentType = PAYMENT_TYPE.COIN;

    public SoundManager soundManager;
    public GameObject gold, zombie, fuel;

    public UIButton buyGoldButton, buyZombieButton, buyFuelButton, giftcode;

    void Awake()
    {
        // Makes sure the profile exists even when this scene is the first one loaded.
        ProfileManager.init();
    }

    void Start()
    {
		// The gift code UI is set up and bound to the reward callback, then kept hidden until the
		// gift code tab is chosen.
		GiftCodeManager.initParams(GiftCodeData.SCREEN_ORIENTATION.LANDSCAPE, 1);
        GiftCodeManager.initGUI(resourcesManager);
        GiftCodeManager.bindCallback(new GiftCodeManager.GIFT_CODE_CALLBACK(this.onGiftCodeResultReceived));
        GiftCodeManager.IsVisible = false;
        choosePanel();
        AdsManager.showBanner();
    }

    void OnGUI()
    {
        // Always have to call this for GiftCode
        GiftCodeManager.drawGiftCodeGUI();
    }

    /// <summary>
    /// Escape returns to the Shop scene. On every other frame all four tab buttons are reset and
    /// the current tab's button is shown as Disabled, so the tab row always matches paymentType.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            back();
        }
        else
        {
            buyGoldButton.state = UIButtonColor.State.Normal;
            buyZombieButton.state = UIButtonColor.State.Normal;
            buyFuelButton.state = UIButtonColor.State.Normal;
            giftcode.state = UIButtonColor.State.Normal;
            switch (paymentType)
            {
                case PAYMENT_TYPE.FUEL:
                    buyFuelButton.state = UIButtonColor.State.Disabled;
                    break;
                case PAYMENT_TYPE.COIN:
                    buyGoldButton.state = UIButtonColor.State.Disabled;
                    break;
                case PAYMENT_TYPE.ZOMBIE:
                    buyZombieButton.state = UIButtonColor.State.Disabled;
                    break;
				case PAYMENT_TYPE.GIFT_CODE:
					giftcode.state = UIButtonColor.State.Disabled;
                    break;
                default:
                    { break; }
            }
        }
    }

    public static void loadPaymentMenu(PAYMENT_TYPE type)
    {
        // Set before the load so the new scene's Start opens on this tab.
        paymentType = type;
        AutoFade.LoadLevel("Payment");
    }
	
	/*
	 *For purchasing gold
	 */
	public void buyGold_1()
	{
		Debug.Log("Buy gold 1");
        // Each buy method only names a store product; this class credits no currency for these
        // purchases.
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.coin_pack_1");
	}

	public void buyGold_2()
	{
        Debug.Log("Buy gold 2");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.coin_pack_2");
    }

	public void buyGold_3()
	{
        Debug.Log("Buy gold 3");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.coin_pack_3");
    }

	public void buyGold_4()
	{
        Debug.Log("Buy gold 4");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.coin_pack_4");
    }

	/*
	 *For purchasing Zombie
	 */
	public void buyZombie_1()
	{
        Debug.Log("Buy Zombie 1");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.zombie_pack_1");
    }

	public void buyZombie_2()
	{
        Debug.Log("Buy Zombie 2");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.zombie_pack_2");
    }

	public void buyZombie_3()
	{
        Debug.Log("Buy Zombie 3");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.zombie_pack_3");
    }
	public void buyZombie_4()
	{
        Debug.Log("Buy Zombie 4");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.zombie_pack_4");
    }

	/*
	 *For purchasing fuel
	 */
	public void buyFuel()
	{
        Debug.Log("Buy Fuel");
        AndroidPaymentHandler.purchaseProduct("com.gp_roaddeathmotoracing_a1.fuel_refill");
    }

    public void back()
    {
        //load Shop scene
        AutoFade.LoadLevel("Shop");
    }

    public void loadFreeScene()
    {
        //load FreeCoin scene 
        AutoFade.LoadLevel("FreeCoin");
    }

    /// <summary>
    /// The tab buttons change paymentType and redraw at once, and Update applies the new value to
    /// the tab row on the next frame.
    /// </summary>
    public void chooseBuyGoldPanel()
    {
        paymentType = PAYMENT_TYPE.COIN;
        choosePanel();
    }

    public void chooseBuyZombiePanel()
    {
        paymentType = PAYMENT_TYPE.ZOMBIE;
        choosePanel();
    }

    public void chooseBuyFuelPanel()
    {
        paymentType = PAYMENT_TYPE.FUEL;
        choosePanel();
    }
	
	public void chooseGiftCodePanel() {
		
		paymentType = PAYMENT_TYPE.GIFT_CODE;
        choosePanel();
	}

    /// <summary>
    /// Hides every tab and the gift code GUI, then shows only the one that paymentType names.
    /// </summary>
    private void choosePanel()
    {
        fuel.gameObject.SetActive(false);
        gold.gameObject.SetActive(false);
        zombie.gameObject.SetActive(false);
		GiftCodeManager.IsVisible = false;
        switch (paymentType)
        {
            case PAYMENT_TYPE.FUEL:
                fuel.gameObject.SetActive(true);
                break;
            case PAYMENT_TYPE.COIN:
                gold.gameObject.SetActive(true);
                break;
            case PAYMENT_TYPE.ZOMBIE:
                zombie.gameObject.SetActive(true);
                break;
			case PAYMENT_TYPE.GIFT_CODE:
 				GiftCodeManager.IsVisible = true;
 				break;
			default:
 				break;
        }
    }
    /// <summary>
    /// Maps the redeemed code's opCode to a reward. Codes 0 to 3 add 2000, 8000, 18000 or 40000
    /// coins, 4 to 7 add the same amounts of zombies, and 8 fills fuel to 10. For example, opCode 2
    /// with 500 coins leaves 18500. Any other opCode changes nothing but still saves and returns an
    /// empty message. A null result logs the invalid-code error and returns empty.
    /// </summary>
    private string onGiftCodeResultReceived(GiftCodeResult result)
	{
		if (result != null)
		{
			GiftCodeData.logDebug (result.ToString ());
            String logMessage = String.Empty;
            switch(result.opCode)
            {
                case 0:
                    ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 2000);
                    logMessage = "You have received 2000 coins";
                    break;
                case 1:
                    ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 8000);
                    logMessage = "You have received 8000 coins";
                    break;
                case 2:
                    ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 18000);
                    logMessage = "You have received 18000 coins";
                    break;
                case 3:
                    ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin + 40000);
                    logMessage = "You have received 40000 coins";
                    break;
                case 4:
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 2000);
                    logMessage = "You have received 2000 zombies";
                    break;
                case 5:
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 8000);
                    logMessage = "You have received 8000 zombies";
                    break;
                case 6:
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 18000);
                    logMessage = "You have received 18000 zombies";
                    break;
                case 7:
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie + 40000);
                    logMessage = "You have received 40000 zombies";
                    break;
                case 8:
                    // Sets fuel to the cap of 10 rather than adding to it, so a partly full tank
                    // ends full.
                    ProfileManager.userProfile.fuel.setValue(10);
                    logMessage = "You have received 10 fuel tank";
                    break;
            }
            // Writes the new balance to PlayerPrefs before the message is returned.
            ProfileManager.saveAll();
            return logMessage;
    }
		GiftCodeData.logDebug (ErrorCode.getError ((int)GiftCodeData.ERROR_CODE.INVALID_CODE));
		return String.Empty;
	}
};
