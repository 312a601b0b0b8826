/*
 * Drives the main menu. Awake loads the profile and sets the fuel regeneration interval by
 * version. Start restores the saved car, armor, gun and missile choices and decides whether the
 * free case roll is offered. Update animates the stat bars, switches ads and refreshes the buy
 * buttons every frame. UI buttons call next/prev to cycle items, the buy handlers to spend coin or
 * zombie currency, and play/back to walk a chain of screens: shop tabs, map choice, power-ups,
 * then the game scene. The field selectedPanel is the state every handler switches on, and
 * previousPanel remembers where the options screen was opened from.
 */
using UnityEngine;
using System;

public class Menu : BaseMenu
{
    /// <summary>
    /// Start shows this when a day has passed since the stored timestamp, and Back or
    /// CloseOpenCasePanel closes it. While it is active, the first Back press only closes it.
    /// </summary>
    public GameObject panelOpenCase;

    private void Awake()
    {
        // The profile must be loaded here, before Start and Update read
        // ProfileManager.userProfile.
        ProfileManager.init();
	
		// Non-full versions regenerate fuel more slowly: 15 * 60 = 900 against 5 * 60 = 300 for
		// the full version. Both branches overwrite the static default in MenuData.
		if (!ProfileManager.userProfile.isFullVersion) {
				
			MenuData.FUEL_REGEN_DELTA = 15 * 60;
		} else {
			
			// The full version hides the refill-rate display.
			fuelRefillRate.SetActive(false);
			MenuData.FUEL_REGEN_DELTA = 5 * 60;
		}
    }



    private void Start()
    {
        // Root of the main camera's hierarchy. The menu hides it whenever a full-screen panel
        // (options, map choice, quit) covers the 3D view.
        mainCamObject = Camera.main.transform.root.gameObject;

        // Reads a stored tick count. When nothing is stored, the default is
        // DateTime.MinValue.Ticks, which is 0, so the difference is huge and the free case is
        // offered on first launch. long.Parse throws if the stored string is not a number.
        long lastHitTicks = long.Parse(PlayerPrefs.GetString("occsgo", System.DateTime.MinValue.Ticks.ToString()));
        System.TimeSpan difference = new System.TimeSpan(System.DateTime.Now.Ticks - lastHitTicks);

        // Example: a stored time 30 hours ago gives TotalHours 30, so the case panel opens and the
        // roll is free. A time 10 hours ago leaves the roll paid.
        if (difference.TotalHours >= 24)
        {
            panelOpenCase.SetActive(true);
            // The flag is set on both branches, so the static value never carries over from an
            // earlier scene.
            RollGift.isFreeRoll = true;
        }
        else
        {
            RollGift.isFreeRoll = false;
        }

        // Sub-panels are initialised only after the profile and the free-roll flag are known.
        headerPanelScript.init();
        optionPanelScript.init();
        powerUpPanelScript.init();
        chooseMapPanelScript.init();

        // Records each gun's starting position so later code can put a gun back there before
        // showing it.
        initialGunPos = new Vector3[guns.Length];

        for (int i = 0; i < initialGunPos.Length; i++)
        {
            initialGunPos[i] = guns[i].transform.position;
        }

        //update current car
        selectedCar = ProfileManager.userProfile.shop.selectedCar;
        selectedArmor = ProfileManager.userProfile.shop.selectedArmor;
        selectedMissile = ProfileManager.userProfile.shop.selectedMissile;
        selectedGun = ProfileManager.userProfile.shop.selectedGun;

        // A stored -1 means nothing is chosen. The index falls back to 0 so arrays can still be
        // indexed, but no model is activated.
        if (selectedArmor == -1)
            selectedArmor = 0;
        else
        {
            // Armors are grouped per car, so the car index must already be restored before this
            // lookup.
            armors[selectedCar].armors[selectedArmor].SetActive(true);
        }

        if (selectedMissile == -1)
            selectedMissile = 0;

        if (selectedGun == -1)
            selectedGun = 0;
        else
        {
            guns[selectedGun].transform.position = initialGunPos[selectedGun];
            guns[selectedGun].SetActive(true);
        }

        // The menu always opens on the car tab. This call also sets selectedPanel to CAR and
        // activates the saved car.
        chooseCarsPanel();
    }



    void Update()
    {
        // Escape acts as the Back button. The return skips the bar animation and price refresh for
        // that frame.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            back();
            return;
        }

        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                AdsManager.hideBanner();
                // Each frame the bar moves a fraction deltaTime * 5 of the way to its target. At
                // 60 fps that is about 0.083, so roughly 8% of the remaining gap closes per frame.
                // Stats on a 0–10 scale become fill values of 0–1, e.g. damage 2.5 gives 0.25.
                // Image.fillAmount clamps anything above 10 to a full bar.
                missileDamage.fillAmount = Mathf.Lerp(missileDamage.fillAmount, missileInfo.damage / 10f, Time.deltaTime * 5);
                missileAreaOfEffect.fillAmount = Mathf.Lerp(missileAreaOfEffect.fillAmount, missileInfo.areaOfEffect / 10f, Time.deltaTime * 5);
                break;
            case MenuData.SHOP_PANEL.GUN:
                AdsManager.hideBanner();
                damageSprite.fillAmount = Mathf.Lerp(damageSprite.fillAmount, gunInfo.damage / 10f, Time.deltaTime * 5);
                reloadSprite.fillAmount = Mathf.Lerp(reloadSprite.fillAmount, gunInfo.fireRate / 10f, Time.deltaTime * 5);
                break;
            case MenuData.SHOP_PANEL.ARMOR:
                AdsManager.hideBanner();

                break;
            case MenuData.SHOP_PANEL.CAR:
                AdsManager.hideBanner();
                speedSprite.fillAmount = Mathf.Lerp(speedSprite.fillAmount, carInfo.speed / 10f, Time.deltaTime * 5);
                handlingSprite.fillAmount = Mathf.Lerp(handlingSprite.fillAmount, carInfo.handling / 10f, Time.deltaTime * 5);
                durabilitySprite.fillAmount = Mathf.Lerp(durabilitySprite.fillAmount, carInfo.durability / 10f, Time.deltaTime * 5);
                break;
            // Shop tabs hide the banner; the options, power-up and map screens show it.
            case MenuData.SHOP_PANEL.OPTION:
                AdsManager.showBanner();
                break;
            case MenuData.SHOP_PANEL.POWER_UP:
                AdsManager.showBanner();

                break;
            case MenuData.SHOP_PANEL.CHOOSE_MAP:
                AdsManager.showBanner();
                break;
            // Any other panel value requests the interstitial with the "gameexit" tag, on every
            // frame that value stays selected.
            default:
                AdsManager.showInterestialAd("gameexit");
                break;
        }
        // The footer highlight and buy buttons refresh every frame, so buying or cycling items
        // shows up without any extra calls.
        footerPanelScript.highlightSelectedPanel();
        updatePrice();
    }

    /// <summary>
    /// Undoes shopToQuit: restores the 3D view, header, shop and play button, and hides the quit
    /// dialog.
    /// </summary>
    public void closeQuit()
    {
        mainCamObject.SetActive(true);
        header.SetActive(true);
        shopPanel.SetActive(true);
        playButton.SetActive(true);


        backgroundPanel.SetActive(false);
        quitGamePanel.SetActive(false);
    }

    public void openOption()
    {
        mainCamObject.SetActive(false);
        soundManager.playClick();

        // Remembered so backFromOption can return to the screen the options were opened from.
        previousPanel = selectedPanel;
        selectedPanel = MenuData.SHOP_PANEL.OPTION;
        optionPanel.SetActive(true);

        // The map choice and power-up screens already have the background panel up, so only their
        // own panel and the play button are hidden. Shop tabs go through shopToOption, which hides
        // the shop and raises the background.
        switch (previousPanel)
        {
            case MenuData.SHOP_PANEL.CHOOSE_MAP:
                playButton.SetActive(false);
                chooseMapPanel.SetActive(false);
                break;
            case MenuData.SHOP_PANEL.POWER_UP:
                playButton.SetActive(false);
                powerUpPanel.SetActive(false);
                break;
            default:
                shopToOption();
                break;
        }
    }

    public void chooseMissilesPanel()
    {
        soundManager.playClick();
        // selectedPanel must be set before hideOtherShopPanel, which reads it to decide which
        // panel and model groups to show.
        selectedPanel = MenuData.SHOP_PANEL.MISSILE;
        hideOtherShopPanel();
        // Info is filled before the model is shown, so Update's bars move toward the new missile's
        // stats.
        initMissileInfo();
        missiles[selectedMissile].SetActive(true);
        freeLookCam.changeTargetToCar();
    }

    public void chooseGunPanel()
    {
        soundManager.playClick();
        selectedPanel = MenuData.SHOP_PANEL.GUN;
        hideOtherShopPanel();

        initGunInfo();
        // Puts the gun back at its Start position before showing it.
        guns[selectedGun].transform.position = initialGunPos[selectedGun];
        guns[selectedGun].SetActive(true);

        freeLookCam.changeTargetToGun();
    }

    public void chooseArmorPanel()
    {
        soundManager.playClick();
        selectedPanel = MenuData.SHOP_PANEL.ARMOR;
        hideOtherShopPanel();

        initArmorInfo();
        // Uses the armor set that belongs to the currently selected car.
        armors[selectedCar].armors[selectedArmor].SetActive(true);

        freeLookCam.changeTargetToCar();
    }

    public void chooseCarsPanel()
    {
        soundManager.playClick();
        selectedPanel = MenuData.SHOP_PANEL.CAR;
        hideOtherShopPanel();

        initCarInfo();
        cars[selectedCar].SetActive(true);

        freeLookCam.changeTargetToCar();
    }

    /// <summary>
    /// Turns off all four tab panels, then re-enables the one matching selectedPanel along with the
    /// 3D groups it needs. Missiles show only the missile group; car, gun and armor show the car
    /// and gun groups together. Any other value (map, options, power-up) leaves all three groups
    /// hidden. The locals shadow fields of the same name, hence the this. prefix below.
    /// </summary>
    void hideOtherShopPanel()
    {
        carsPanel.SetActive(false);
        missilesPanel.SetActive(false);
        gunsPanel.SetActive(false);
        armorPanel.SetActive(false);

        bool carsGroup = false;
        bool missilesGroup = false;
        bool gunsGroup = false;

        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                missilesPanel.SetActive(true);
                missilesGroup = true;
                break;
            case MenuData.SHOP_PANEL.CAR:
                carsPanel.SetActive(true);
                carsGroup = true;
                gunsGroup = true;
                break;
            case MenuData.SHOP_PANEL.GUN:
                gunsPanel.SetActive(true);
                carsGroup = true;
                gunsGroup = true;
                break;
            case MenuData.SHOP_PANEL.ARMOR:
                armorPanel.SetActive(true);
                carsGroup = true;
                gunsGroup = true;
                break;
			default:
			break;
        }

        this.carsGroup.SetActive(carsGroup);
        this.missilesGroup.SetActive(missilesGroup);
        this.gunsGroup.SetActive(gunsGroup);
    }

    void updatePrice()
    {
        // Starts hidden each frame; only a locked item in the free version turns it back on.
        buyFullversion.SetActive(false);
        switch (selectedPanel)
        {
            // Missiles are bought with coin and the price shows even when some are owned. The free
            // version locks index 4 and up behind the full-version button.
            case MenuData.SHOP_PANEL.MISSILE:
                buyByZombie.SetActive(false);

                if (ProfileManager.userProfile.isFullVersion)
                {
                    buyByCoin.SetActive(true);

                    buyByCoinLabel.text = MenuData.getMissilePrice(selectedMissile).ToString();
                }
                else
                {
                    if (selectedMissile >= 4)
                    {
                        buyByCoin.SetActive(false);
                        buyFullversion.SetActive(true);
                    }
                    else
                    {
                        buyByCoin.SetActive(true);

                        buyByCoinLabel.text = MenuData.getMissilePrice(selectedMissile).ToString();
                    }
                }
                break;
            // Cars cost zombie currency, and the price shows only while the car is unowned. The
            // free version checks the lock (index 4 and up) before it looks at ownership.
            case MenuData.SHOP_PANEL.CAR:
                buyByCoin.SetActive(false);

                if (ProfileManager.userProfile.isFullVersion)
                {
                    if (ProfileManager.userProfile.cars.boughtCars[selectedCar])
                    {
                        buyByZombie.SetActive(false);
                    }
                    else if (!ProfileManager.userProfile.cars.boughtCars[selectedCar])
                    {
                        buyByZombie.SetActive(true);
                        buyByZombieLabel.text = MenuData.getCarPrice(selectedCar).ToString();
                    }
                }
                else
                {
                    if (selectedCar >= 4)
                    {
                        buyByZombie.SetActive(false);
                        buyFullversion.SetActive(true);
                    }
                    else if (ProfileManager.userProfile.cars.boughtCars[selectedCar])
                    {
                        buyByZombie.SetActive(false);
                    }
                    else if (!ProfileManager.userProfile.cars.boughtCars[selectedCar])
                    {
                        buyByZombie.SetActive(true);
                        buyByZombieLabel.text = MenuData.getCarPrice(selectedCar).ToString();
                    }
                }
                break;
            // Guns are coin items shown with a price only while unowned. The free version locks
            // index 5 and up.
            case MenuData.SHOP_PANEL.GUN:
                buyByZombie.SetActive(false);

                if (ProfileManager.userProfile.isFullVersion)
                {
                    if (ProfileManager.userProfile.guns.guns[selectedGun].isBought)
                    {
                        buyByCoin.SetActive(false);
                    }
                    else if (!ProfileManager.userProfile.guns.guns[selectedGun].isBought)
                    {
                        buyByCoin.SetActive(true);
                        buyByCoinLabel.text = MenuData.getGunPrice(selectedGun).ToString();
                    }
                }
                else
                {
                    if (selectedGun >= 5)
                    {
                        buyByCoin.SetActive(false);
                        buyFullversion.SetActive(true);
                    }
                    else if (ProfileManager.userProfile.guns.guns[selectedGun].isBought)
                    {
                        buyByCoin.SetActive(false);
                    }
                    else if (!ProfileManager.userProfile.guns.guns[selectedGun].isBought)
                    {
                        buyByCoin.SetActive(true);
                        buyByCoinLabel.text = MenuData.getGunPrice(selectedGun).ToString();
                    }
                }
                break;
            // Armor ownership is looked up by armor index alone, so it is shared across cars. The
            // free version locks indices above 1, leaving only 0 and 1 buyable.
            case MenuData.SHOP_PANEL.ARMOR:
                buyByCoin.SetActive(false);

                if (ProfileManager.userProfile.isFullVersion)
                {
                    if (ProfileManager.userProfile.armors.boughtArmors[selectedArmor])
                    {
                        buyByZombie.SetActive(false);
                    }
                    else if (!ProfileManager.userProfile.armors.boughtArmors[selectedArmor])
                    {
                        buyByZombie.SetActive(true);
                        buyByZombieLabel.text = MenuData.getArmorPrice(selectedArmor).ToString();
                    }
                }
                else
                {
                    if (selectedArmor > 1)
                    {
                        buyByZombie.SetActive(false);
                        buyFullversion.SetActive(true);
                    }
                    else if (ProfileManager.userProfile.armors.boughtArmors[selectedArmor])
                    {
                        buyByZombie.SetActive(false);
                    }
                    else if (!ProfileManager.userProfile.armors.boughtArmors[selectedArmor])
                    {
                        buyByZombie.SetActive(true);
                        buyByZombieLabel.text = MenuData.getArmorPrice(selectedArmor).ToString();

                    }
                }
                break;
			
		default:
		break;
        }
    }

    /// <summary>
    /// Advances the current tab's item and wraps with modulo: with 7 missiles, index 6 becomes 0.
    /// It hides the old model, shows the new one, reloads its info and hands the index to the
    /// profile's select method. Tabs other than the four shop tabs do nothing.
    /// </summary>
    public void next()
    {
        soundManager.playClick();
        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                missiles[selectedMissile].SetActive(false);
                selectedMissile = (selectedMissile + 1) % missiles.Length;
                missiles[selectedMissile].SetActive(true);
                initMissileInfo();

                ProfileManager.userProfile.selectMissile(selectedMissile);
                break;
            case MenuData.SHOP_PANEL.GUN:
                guns[selectedGun].SetActive(false);
                selectedGun = (selectedGun + 1) % guns.Length;
                guns[selectedGun].transform.position = initialGunPos[selectedGun];
                guns[selectedGun].SetActive(true);
                initGunInfo();

                ProfileManager.userProfile.selectGun(selectedGun);
                break;
            case MenuData.SHOP_PANEL.ARMOR:
                // Cycles within the current car's armor list, so that list's length bounds the
                // index.
                armors[selectedCar].armors[selectedArmor].SetActive(false);
                selectedArmor = (selectedArmor + 1) % armors[selectedCar].armors.Length;
                armors[selectedCar].armors[selectedArmor].SetActive(true);
                initArmorInfo();

                ProfileManager.userProfile.selectArmor(selectedArmor);
                break;
            case MenuData.SHOP_PANEL.CAR:
                cars[selectedCar].SetActive(false);
                selectedCar = (selectedCar + 1) % cars.Length;
                cars[selectedCar].SetActive(true);
                initCarInfo();

                ProfileManager.userProfile.selectCar(selectedCar);
                break;
			default:
			break;
        }
    }

    /// <summary>
    /// Mirror of next: decrementing below 0 wraps to the last index, e.g. car 0 goes to cars.Length
    /// - 1.
    /// </summary>
    public void prev()
    {
        soundManager.playClick();
        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                missiles[selectedMissile].SetActive(false);
                selectedMissile--;
                if (selectedMissile < 0)
                    selectedMissile = missiles.Length - 1;
                missiles[selectedMissile].SetActive(true);
                initMissileInfo();

                ProfileManager.userProfile.selectMissile(selectedMissile);
                break;
            case MenuData.SHOP_PANEL.GUN:
                guns[selectedGun].SetActive(false);
                selectedGun--;
                if (selectedGun < 0)
                    selectedGun = guns.Length - 1;
                guns[selectedGun].transform.position = initialGunPos[selectedGun];
                guns[selectedGun].SetActive(true);
                initGunInfo();

                ProfileManager.userProfile.selectGun(selectedGun);
                break;
            case MenuData.SHOP_PANEL.ARMOR:
                armors[selectedCar].armors[selectedArmor].SetActive(false);
                selectedArmor--;
                if (selectedArmor < 0)
                    selectedArmor = armors[selectedCar].armors.Length - 1;
                armors[selectedCar].armors[selectedArmor].SetActive(true);
                initArmorInfo();

                ProfileManager.userProfile.selectArmor(selectedArmor);
                break;
            case MenuData.SHOP_PANEL.CAR:
                cars[selectedCar].SetActive(false);
                selectedCar--;
                if (selectedCar < 0)
                    selectedCar = cars.Length - 1;
                cars[selectedCar].SetActive(true);
                initCarInfo();

                ProfileManager.userProfile.selectCar(selectedCar);
                break;
			default:
			break;
        }
    }

    /// <summary>
    /// Spends coin on the current missile or gun. A balance equal to the price is enough: 1000 coin
    /// buys gun 2 (price 1000) and leaves 0. A short balance opens the coin payment menu instead.
    /// Other tabs do nothing.
    /// </summary>
    public void buyByCoinOnClick()
    {
        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                if (ProfileManager.userProfile.coin >= MenuData.getMissilePrice(selectedMissile))
                {
                    ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - MenuData.getMissilePrice(selectedMissile));

                    // Missiles stack: each purchase adds one to the owned count instead of setting
                    // a flag.
                    ProfileManager.userProfile.missiles.missiles[selectedMissile].number++;

                    ProfileManager.userProfile.saveMissileData();

                    ProfileManager.userProfile.selectMissile(selectedMissile);

                    buyByCoin.gameObject.SetActive(false);

                    missileNumber.text = "Currently owned: " + ProfileManager.userProfile.missiles.missiles[selectedMissile].number;

                    // Each successful buy saves its data category, selects the item, hides the buy
                    // button and then flushes PlayerPrefs.
                    PlayerPrefs.Save();
                }
                else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
                }
                break;
            case MenuData.SHOP_PANEL.GUN:
                if (ProfileManager.userProfile.coin >= MenuData.getGunPrice(selectedGun))
                {
                    ProfileManager.userProfile.coin.setValue(ProfileManager.userProfile.coin - MenuData.getGunPrice(selectedGun));

                    ProfileManager.userProfile.guns.guns[selectedGun].isBought = true;

                    ProfileManager.userProfile.saveGunData();

                    ProfileManager.userProfile.selectGun(selectedGun);

                    buyByCoin.gameObject.SetActive(false);

                    PlayerPrefs.Save();
                }
                else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.COIN);
                }
                break;
        }
    }

    /// <summary>
    /// Same flow as the coin handler, but for armor and cars with zombie currency. A short balance
    /// opens the zombie payment menu.
    /// </summary>
    public void buyByZombieOnClick()
    {
        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.ARMOR:
                if (ProfileManager.userProfile.zombie >= MenuData.getArmorPrice(selectedArmor))
                {
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie - MenuData.getArmorPrice(selectedArmor));

                    // Stored by armor index, so buying it with one car marks that index owned for
                    // every car.
                    ProfileManager.userProfile.armors.boughtArmors[selectedArmor] = true;

                    ProfileManager.userProfile.saveArmorData();

                    ProfileManager.userProfile.selectArmor(selectedArmor);

                    buyByZombie.gameObject.SetActive(false);
                    PlayerPrefs.Save();
                }
                else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.ZOMBIE);
                }
                break;
            case MenuData.SHOP_PANEL.CAR:
                if (ProfileManager.userProfile.zombie >= MenuData.getCarPrice(selectedCar))
                {
                    ProfileManager.userProfile.zombie.setValue(ProfileManager.userProfile.zombie - MenuData.getCarPrice(selectedCar));

                    ProfileManager.userProfile.cars.boughtCars[selectedCar] = true;

                    ProfileManager.userProfile.saveCarData();

                    ProfileManager.userProfile.selectCar(selectedCar);

                    buyByZombie.gameObject.SetActive(false);
                    PlayerPrefs.Save();
                }
                else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.ZOMBIE);
                }
                break;
        }
    }

    public void buyFullVersion()
    {
        MenuData.buyFullVersion();
    }

    /// <summary>
    /// Forward step of the screen chain: a shop tab goes to map choice, map choice goes to
    /// power-ups, and power-ups start the game.
    /// </summary>
    public void play()
    {
        soundManager.playClick();
        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.POWER_UP:
                // Each run costs one fuel. With none left, the fuel payment menu opens instead.
                if (ProfileManager.userProfile.fuel > 0)
                {
                    ProfileManager.userProfile.fuel.setValue(ProfileManager.userProfile.fuel - 1);
                    // The fuel bar treats 10 units as full, so fuel 7 gives 0.7.
                    headerPanelScript.fuelSprite.fillAmount = ProfileManager.userProfile.fuel / 10f;
                    // Hands the profile's saved selections to GameData. Each index becomes the
                    // enum member with that underlying value.
                    GameData.car = (GameData.CarType)ProfileManager.userProfile.shop.selectedCar;
                    GameData.armor = (GameData.ArmorType)ProfileManager.userProfile.shop.selectedArmor;
                    GameData.gun = (GameData.GunType)ProfileManager.userProfile.shop.selectedGun;
                    GameData.missile = (GameData.MissileType)ProfileManager.userProfile.shop.selectedMissile;

                    // One stored double reward and one head start are consumed per run, if any are
                    // available.
                    if (ProfileManager.userProfile.numberDoubleReward > 0)
                    {
                        ProfileManager.userProfile.numberDoubleReward.setValue(ProfileManager.userProfile.numberDoubleReward - 1);
                        GameData.isDoubleReward = true;
                    }

                    if (ProfileManager.userProfile.numberHeadStart > 0)
                    {
                        ProfileManager.userProfile.numberHeadStart.setValue(ProfileManager.userProfile.numberHeadStart - 1);
                        GameData.isHeadStartEnable = true;
                    }

                    // Each map value picks its scene name. selected_map defaults to CHAPTER_1.
                    switch (MenuData.selected_map)
                    {
                        case MenuData.MAP.CHAPTER_1:
                            AutoFade.LoadLevel("ScenePlay");
                            break;
                        case MenuData.MAP.CHAPTER_2:
                            AutoFade.LoadLevel("ScenePlay1");
                            break;
                        case MenuData.MAP.CHAPTER_3:
                            AutoFade.LoadLevel("ScenePlay2");
                            break;
                    }
                }
                else
                {
                    PaymentMenu.loadPaymentMenu(PaymentMenu.PAYMENT_TYPE.FUEL);
                }
                break;
            case MenuData.SHOP_PANEL.CHOOSE_MAP:
                chooseMapToPowerUp();
                break;
            default:
                shopToChooseMap();
                break;
        }

        // Runs on every path, including when only a payment menu or screen change happened.
        ProfileManager.saveAll();
    }

    public void back()
    {
        // Back is ignored while the case roll is running.
        if (RollGift.isRolling)
            return;

        soundManager.playClick();
        // Reverse of play: options return to where they were opened, map choice goes back to the
        // shop, power-ups go back to map choice, and a shop tab goes to the quit dialog.
        switch (selectedPanel)
        {
            case MenuData.SHOP_PANEL.OPTION:
                backFromOption();
                break;
            case MenuData.SHOP_PANEL.CHOOSE_MAP:
                chooseMapToShop();
                break;
            case MenuData.SHOP_PANEL.POWER_UP:
                powerUpToChooseMap();
                break;
            default:
                shopToQuit();
                break;
        }
    }

    void shopToQuit()
    {
        // If the free case panel is open, the first Back only closes it and restores the 3D view.
        if (panelOpenCase.activeSelf)
        {
            panelOpenCase.SetActive(false);
            mainCamObject.SetActive(true);
            return;
        }
        mainCamObject.SetActive(false);
        header.SetActive(false);
        shopPanel.SetActive(false);
        playButton.SetActive(false);

        backgroundPanel.SetActive(true);
        quitGamePanel.SetActive(true);
    }

    void chooseMapToShop()
    {
        mainCamObject.SetActive(true);
        // Always returns to the car tab, whichever tab was open before play was pressed.
        chooseCarsPanel();
        shopPanel.SetActive(true);
        backgroundPanel.SetActive(false);
        chooseMapPanel.SetActive(false);
    }

    void shopToChooseMap()
    {
        // Set before hideOtherShopPanel, whose default branch then hides all three model groups.
        selectedPanel = MenuData.SHOP_PANEL.CHOOSE_MAP;
        shopPanel.SetActive(false);

        backgroundPanel.SetActive(true);
        chooseMapPanel.SetActive(true);
        hideOtherShopPanel();

        // Map choice opens with its dialog closed.
        chooseMapPanelScript.chooseMapDialog.gameObject.SetActive(false);

        mainCamObject.SetActive(false);
    }

    void powerUpToChooseMap()
    {
        selectedPanel = MenuData.SHOP_PANEL.CHOOSE_MAP;
        chooseMapPanel.SetActive(true);
        powerUpPanel.SetActive(false);
    }

    void chooseMapToPowerUp()
    {
        // Re-initialised on every entry, not only once in Start.
        powerUpPanelScript.init();
        selectedPanel = MenuData.SHOP_PANEL.POWER_UP;
        chooseMapPanel.SetActive(false);
        powerUpPanel.SetActive(true);
    }

    /// <summary>
    /// optionToShop and shopToOption are inverses that toggle the shared shop chrome; neither
    /// changes selectedPanel.
    /// </summary>
    void optionToShop()
    {
        mainCamObject.SetActive(true);
        shopPanel.SetActive(true);
        playButton.SetActive(true);

        backgroundPanel.SetActive(false);
    }

    void shopToOption()
    {
        mainCamObject.SetActive(false);

        shopPanel.SetActive(false);
        playButton.SetActive(false);

        backgroundPanel.SetActive(true);
    }

    /// <summary>
    /// For a shop tab, this restores the shop view and then re-enters the tab, which resets
    /// selectedPanel. Map and power-up screens just reshow their panel, which leaves the background
    /// up and the 3D view hidden.
    /// </summary>
    void backFromOption()
    {
        optionPanel.SetActive(false);
        switch (previousPanel)
        {
            case MenuData.SHOP_PANEL.MISSILE:
                optionToShop();
                chooseMissilesPanel();
                break;
            case MenuData.SHOP_PANEL.GUN:
                optionToShop();
                chooseGunPanel();
                break;
            case MenuData.SHOP_PANEL.ARMOR:
                optionToShop();
                chooseArmorPanel();
                break;
            case MenuData.SHOP_PANEL.CAR:
                optionToShop();
                chooseCarsPanel();
                break;
            case MenuData.SHOP_PANEL.CHOOSE_MAP:
                playButton.SetActive(true);
                chooseMapPanel.SetActive(true);
                selectedPanel = MenuData.SHOP_PANEL.CHOOSE_MAP;
                break;
            case MenuData.SHOP_PANEL.POWER_UP:
                playButton.SetActive(true);
                powerUpPanel.SetActive(true);
                selectedPanel = MenuData.SHOP_PANEL.POWER_UP;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Opens the case panel on demand, independent of the daily check in Start.
    /// </summary>
    public void caseClick()
    {
        panelOpenCase.SetActive(true);
    }
    public void CloseOpenCasePanel()
    {
        panelOpenCase.SetActive(false);
        mainCamObject.SetActive(true);
    }


    /// <summary>
    /// Loads the "FreeCoin" scene through the fading loader.
    /// </summary>
    public void loadFreeScene()
    {
        AutoFade.LoadLevel("FreeCoin");
    }

}
