/*
 * Drives the Shop scene through the Play harness, asserting both what its widgets show and what
 * lands in the profile and static game state. Each test seeds a fresh UserProfile, its settings or
 * PlayerPrefs first, then calls shop() so the menu starts from those values. Play.click invokes
 * named handlers on Menu, HeaderPanel, RollGift and other components, and Engine.frame or
 * Play.wait moves time forward. When a click changes scene, the checks move to
 * Application.loadedLevelName and statics such as PaymentMenu.paymentType, GameData and MenuData.
 * Play.log captures output, which is used to check outgoing SDK calls and the name of each spin's
 * gift.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The Shop scene, built as the example builds it and clicked as the widgets click.
public class ShopTests
{
	/// <summary>
	/// Loads the Shop scene and returns its Menu; calling it again after a click has left for
	/// Payment brings the Shop back with a new Menu, as the insufficient-funds test does.
	/// </summary>
	static Menu shop()
	{
		Play.load("Shop");
		return Play.find<Menu>();
	}

	/// <summary>
	/// Regex.Escape makes the dots and parentheses in an SDK call string match literally, so the
	/// result is the number of non-overlapping occurrences, for example 5 onShowMore calls in the
	/// header test.
	/// </summary>
	static int count(string log, string text)
	{
		return Regex.Matches(log, Regex.Escape(text)).Count;
	}

	[Fact]
	public void ShopStartShowsTheSavedProfile()
	{
		// Every value is set before shop(), so all assertions below check what the menu reads at
		// start.
		UserProfile p = Play.fresh();
		p.coin.setValue(1500);
		p.fuel.setValue(7);
		p.numberHeadStart.setValue(2);
		p.isMap2_Unlocked.setValue(true);
		p.lastPlayedMap.setValue(1);
		p.selectCar(2);
		p.selectGun(3);
		p.selectArmor(1);
		Menu m = shop();
		// A full-edition profile gets a 300 regen delta and a hidden refill-rate badge; the
		// free-edition test sees 900 and a visible badge.
		Assert.Equal(300, MenuData.FUEL_REGEN_DELTA);
		Assert.False(m.fuelRefillRate.activeSelf);
		Assert.True(m.panelOpenCase.activeSelf);
		Assert.True(RollGift.isFreeRoll);
		Assert.Equal("1500", m.headerPanelScript.coinLabel.text);
		// The fuel bar is fuel over ten: 7 gives a fill of 0.7, compared to 3 decimals.
		Assert.Equal(0.7f, m.headerPanelScript.fuelSprite.fillAmount, 3);
		Assert.Equal("Currently owned: 2", m.powerUpPanelScript.numberHeadStart.text);
		Assert.True(m.chooseMapPanelScript.map2_unlocked.gameObject.activeSelf);
		// lastPlayedMap 1 marks selectLabel[1], the second chapter, which map 2 being unlocked
		// allows.
		Assert.True(m.chooseMapPanelScript.selectLabel[1].gameObject.activeSelf);
		Assert.Equal(1f, m.optionPanelScript.musicVolume.value);
		Assert.True(m.cars[2].activeSelf);
		Assert.True(m.guns[3].activeSelf);
		// The outer index matches the seeded car 2 and the inner index the seeded armor 1.
		Assert.True(m.armors[2].armors[1].activeSelf);
		// The shop always opens on the car tab, whatever items are selected.
		Assert.Equal(MenuData.SHOP_PANEL.CAR, m.selectedPanel);
		Assert.Equal("African wild Boar", m.carName.text);
		Assert.True(m.carsPanel.activeSelf);
		Assert.False(m.gunsPanel.activeSelf);
	}

	[Fact]
	public void TheFreeEditionRefillsSlowerAndTheFreeSpinWaitsADay()
	{
		UserProfile p = Play.fresh();
		p.isFullVersion.setValue(false);
		// The key holds the tick count of the last free spin; 23 hours ago is less than a day, so
		// no free roll and no open-case panel at start.
		PlayerPrefs.SetString("occsgo", DateTime.Now.AddHours(-23).Ticks.ToString());
		Menu m = shop();
		Assert.Equal(900, MenuData.FUEL_REGEN_DELTA);
		Assert.True(m.fuelRefillRate.activeSelf);
		Assert.False(m.panelOpenCase.activeSelf);
		Assert.False(RollGift.isFreeRoll);
	}

	[Fact]
	public void BrowsingWrapsShowsTheItemAndSavesTheChoice()
	{
		UserProfile p = Play.fresh();
		Menu m = shop();
		// The case panel is open at start, so it is closed before tabs are browsed.
		Play.click<Menu>("CloseOpenCasePanel");
		Play.click<Menu>("chooseGunPanel");
		Assert.True(m.gunsPanel.activeSelf);
		Assert.False(m.carsPanel.activeSelf);
		// The camera sits at height 3.2 on the gun tab and 2 on the car tab (checked at the end).
		Assert.Equal(3.2f, m.freeLookCam.transform.position.y, 3);
		// prev from gun 0 wraps to 7, and next from 7 wraps back to 0, so index 7 is the last gun.
		Play.click<Menu>("prev");
		Assert.Equal("Dark dragon", m.gunName.text);
		Assert.True(m.guns[7].activeSelf);
		Assert.False(m.guns[0].activeSelf);
		// Each browse step writes the selection to the profile at once, with no confirm step.
		Assert.Equal(7, p.shop.selectedGun);
		Play.click<Menu>("next");
		Assert.Equal("Mekanika Uirapuru", m.gunName.text);
		Assert.Equal(0, p.shop.selectedGun);
		// The damage and reload bars reach their values (0.1 and 0.2, to 2 decimals) only after
		// three seconds of play time.
		Play.wait(3);
		Assert.Equal(0.1f, m.damageSprite.fillAmount, 2);
		Assert.Equal(0.2f, m.reloadSprite.fillAmount, 2);

		Play.click<Menu>("chooseMissilesPanel");
		// On the missile tab, prev from missile 0 wraps to 6; this tab swaps carsGroup for
		// missilesGroup.
		Play.click<Menu>("prev");
		Assert.Equal("IRIS-T", m.missileName.text);
		Assert.Equal(6, p.shop.selectedMissile);
		Assert.True(m.missilesGroup.activeSelf);
		Assert.False(m.carsGroup.activeSelf);
		Play.click<Menu>("chooseArmorPanel");
		Play.click<Menu>("next");
		Assert.Equal("Advance shield", m.armorName.text);
		Assert.Equal(1, p.shop.selectedArmor);
		Play.click<Menu>("chooseCarsPanel");
		Play.click<Menu>("next");
		Assert.Equal("Great white shark", m.carName.text);
		// Car 1 shows a bullet count of 100 next to its name.
		Assert.Equal("100", m.numberBullet.text);
		Assert.Equal(1, p.shop.selectedCar);
		Assert.Equal(2f, m.freeLookCam.transform.position.y, 3);
	}

	[Fact]
	public void PricesShowForUnboughtItemsAndTheCurrentTabIsMarked()
	{
		Play.fresh();
		Menu m = shop();
		FooterPanel f = m.footerPanelScript;
		// A fresh profile owns the first car, so no price shows; the active tab's label is red and
		// its button Disabled.
		Assert.False(m.buyByZombie.activeSelf);
		Assert.False(m.buyByCoin.activeSelf);
		Assert.Equal(Color.red, f.carButtonLabel.color);
		Assert.Equal(UIButtonColor.State.Disabled, f.carButton.state);
		// Car 1 is not owned and is priced in zombies at 700, the same amount the buying test
		// deducts.
		Play.click<Menu>("next");
		Assert.True(m.buyByZombie.activeSelf);
		Assert.Equal("700", m.buyByZombieLabel.text);
		// Missile 0 is priced in coins at 5, and the full edition never shows the full-version
		// offer.
		Play.click<Menu>("chooseMissilesPanel");
		Assert.True(m.buyByCoin.activeSelf);
		Assert.Equal("5", m.buyByCoinLabel.text);
		Assert.False(m.buyByZombie.activeSelf);
		Assert.False(m.buyFullversion.activeSelf);
		// Leaving the car tab gives its label back white text and a Normal button, while the
		// missile tab takes the red, Disabled look.
		Assert.Equal(Color.white, f.carButtonLabel.color);
		Assert.Equal(UIButtonColor.State.Normal, f.carButton.state);
		Assert.Equal(Color.red, f.missileButtonLabel.color);
		Assert.Equal(UIButtonColor.State.Disabled, f.missileButton.state);
	}

	[Fact]
	public void TheFreeEditionLocksTheUpperItemsOfEachTab()
	{
		UserProfile p = Play.fresh();
		p.isFullVersion.setValue(false);
		// The preselected items are the last ones the free edition allows per tab; lockedAfterNext
		// steps one past each.
		p.selectCar(3);
		p.selectGun(4);
		p.selectArmor(1);
		p.selectMissile(3);
		Menu m = shop();
		lockedAfterNext(m, "chooseCarsPanel", m.buyByZombie);
		lockedAfterNext(m, "chooseGunPanel", m.buyByCoin);
		lockedAfterNext(m, "chooseArmorPanel", m.buyByZombie);
		lockedAfterNext(m, "chooseMissilesPanel", m.buyByCoin);
	}

	/// <summary>
	/// Expects the tab's current item to show the given price widget; after next, the price hides
	/// and the full-version offer shows instead.
	/// </summary>
	static void lockedAfterNext(Menu m, string tab, GameObject price)
	{
		Play.click<Menu>(tab);
		Assert.True(price.activeSelf);
		Assert.False(m.buyFullversion.activeSelf);
		Play.click<Menu>("next");
		Assert.False(price.activeSelf);
		Assert.True(m.buyFullversion.activeSelf);
	}

	[Fact]
	public void BuyingTakesThePriceAndGrantsTheItem()
	{
		// 1000 coins and 5000 zombies fund the four purchases below.
		UserProfile p = Play.fresh();
		p.coin.setValue(1000);
		p.zombie.setValue(5000);
		Menu m = shop();
		Play.click<Menu>("chooseMissilesPanel");
		// Missiles are stacked by count, not flagged: 1000 - 5 = 995 coins and one missile owned.
		Play.click<Menu>("buyByCoinOnClick");
		Assert.Equal(995, (int)p.coin);
		Assert.Equal(1, p.missiles.missiles[0].number);
		Assert.Equal("Currently owned: 1", m.missileNumber.text);
		Play.click<Menu>("chooseGunPanel");
		// Gun 0 costs 300 coins: 995 - 300 = 695, and once it is owned its price widget hides.
		Play.click<Menu>("buyByCoinOnClick");
		Assert.Equal(695, (int)p.coin);
		Assert.True(p.guns.guns[0].isBought);
		Assert.False(m.buyByCoin.activeSelf);
		Play.click<Menu>("chooseArmorPanel");
		// Armor 0 costs 1000 zombies: 5000 - 1000 = 4000.
		Play.click<Menu>("buyByZombieOnClick");
		Assert.Equal(4000, (int)p.zombie);
		Assert.True(p.armors.boughtArmors[0]);
		Play.click<Menu>("chooseCarsPanel");
		Play.click<Menu>("next");
		// Car 1 costs 700 zombies: 4000 - 700 = 3300; having enough funds keeps the player in the
		// Shop.
		Play.click<Menu>("buyByZombieOnClick");
		Assert.Equal(3300, (int)p.zombie);
		Assert.True(p.cars.boughtCars[1]);
		Assert.False(m.buyByZombie.activeSelf);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void TooFewCoinsOrZombiesOpenTheStoreOnThatTab()
	{
		UserProfile p = Play.fresh();
		// A fresh profile's balance cannot cover the 300-coin gun, so buying opens Payment on the
		// coin tab and grants nothing.
		shop();
		Play.click<Menu>("chooseGunPanel");
		Play.click<Menu>("buyByCoinOnClick");
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.Equal(PaymentMenu.PAYMENT_TYPE.COIN, PaymentMenu.paymentType);
		Assert.False(p.guns.guns[0].isBought);
		// Back in the Shop, car 1's 700-zombie price is also out of reach and opens the zombie
		// tab.
		shop();
		Play.click<Menu>("next");
		Play.click<Menu>("buyByZombieOnClick");
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.Equal(PaymentMenu.PAYMENT_TYPE.ZOMBIE, PaymentMenu.paymentType);
		Assert.False(p.cars.boughtCars[1]);
	}

	[Fact]
	public void PlaySpendsFuelAndHandsTheShopChoicesToTheRun()
	{
		UserProfile p = Play.fresh();
		p.numberDoubleReward.setValue(1);
		p.numberHeadStart.setValue(2);
		p.isMap2_Unlocked.setValue(true);
		p.lastPlayedMap.setValue(1);
		// Profile indices 4, 2 and 5 become the GameData enum values asserted after the run
		// starts.
		p.selectCar(4);
		p.selectGun(2);
		p.selectMissile(5);
		Menu m = shop();
		// Each play click moves one step: car tab to chapter choice, to power-ups, then into the
		// run's scene.
		Play.click<Menu>("play");
		Assert.Equal(MenuData.SHOP_PANEL.CHOOSE_MAP, m.selectedPanel);
		Assert.True(m.chooseMapPanel.activeSelf);
		Play.click<Menu>("play");
		Assert.Equal(MenuData.SHOP_PANEL.POWER_UP, m.selectedPanel);
		Assert.True(m.powerUpPanel.activeSelf);
		Play.click<Menu>("play");
		Assert.Equal("ScenePlay1", Application.loadedLevelName);
		// Starting the run leaves 9 fuel.
		Assert.Equal(9, (int)p.fuel);
		// One each of double reward and head start is used up (1 to 0, 2 to 1) and turned into
		// GameData flags for the run.
		Assert.Equal(0, (int)p.numberDoubleReward);
		Assert.Equal(1, (int)p.numberHeadStart);
		Assert.True(GameData.isDoubleReward);
		Assert.True(GameData.isHeadStartEnable);
		Assert.Equal(GameData.CarType.ANT_HERACLES, GameData.car);
		Assert.Equal(GameData.GunType.M1917_BROWNING, GameData.gun);
		Assert.Equal(GameData.MissileType.FQM_117_RCMAT, GameData.missile);
	}

	[Fact]
	public void WithNoFuelPlayOpensTheFuelStore()
	{
		UserProfile p = Play.fresh();
		// With no fuel, the third play opens the fuel store and nothing is spent.
		p.fuel.setValue(0);
		shop();
		Play.click<Menu>("play");
		Play.click<Menu>("play");
		Play.click<Menu>("play");
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.Equal(PaymentMenu.PAYMENT_TYPE.FUEL, PaymentMenu.paymentType);
		Assert.Equal(0, (int)p.fuel);
	}

	[Fact]
	public void BackStepsOutOfEachPanelAndThenAsksToQuit()
	{
		Play.fresh();
		Menu m = shop();
		Play.click<Menu>("play");
		Play.click<Menu>("play");
		// back steps from power-ups to chapter choice, and Escape handled on the next frame steps
		// from chapter choice to the car tab.
		Play.click<Menu>("back");
		Assert.Equal(MenuData.SHOP_PANEL.CHOOSE_MAP, m.selectedPanel);
		Assert.True(m.chooseMapPanel.activeSelf);
		Assert.False(m.powerUpPanel.activeSelf);
		Input.keyUp = KeyCode.Escape;
		Engine.frame(Play.FRAME);
		Assert.Equal(MenuData.SHOP_PANEL.CAR, m.selectedPanel);
		Assert.True(m.shopPanel.activeSelf);
		Assert.False(m.chooseMapPanel.activeSelf);
		// Opening options hides the case panel, and back from options returns to the car tab.
		Play.click<HeaderPanel>("openOption");
		Assert.True(m.optionPanel.activeSelf);
		Assert.False(m.panelOpenCase.activeSelf);
		Play.click<Menu>("back");
		Assert.False(m.optionPanel.activeSelf);
		Assert.Equal(MenuData.SHOP_PANEL.CAR, m.selectedPanel);

		// caseClick reopens the case panel; the first back closes it, and only a back with nothing
		// open shows the quit dialog and hides the header.
		Play.click<Menu>("caseClick");
		Play.click<Menu>("back");
		Assert.False(m.panelOpenCase.activeSelf);
		Assert.False(m.quitGamePanel.activeSelf);
		Play.click<Menu>("back");
		Assert.True(m.quitGamePanel.activeSelf);
		Assert.False(m.header.activeSelf);
		Play.click<QuitGamePanel>("closeQuit");
		Assert.False(m.quitGamePanel.activeSelf);
		Assert.True(m.header.activeSelf);
		// Reopens the quit dialog and confirms, which sets Engine.quit.
		Play.click<Menu>("back");
		Play.click<QuitGamePanel>("quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void NothingLeavesTheReelWhileItRolls()
	{
		Play.fresh();
		Menu m = shop();
		// A started roll sets the static isRolling; while it is true, back, options and the coin
		// store all leave the reel and scene as they were.
		Play.click<RollGift>("OnClick");
		Assert.True(RollGift.isRolling);
		Play.click<Menu>("back");
		Play.click<HeaderPanel>("openOption");
		Play.click<HeaderPanel>("buyMoreCoin");
		Assert.True(m.panelOpenCase.activeSelf);
		Assert.False(m.optionPanel.activeSelf);
		Assert.Equal("Shop", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsShowTheSavedSettingsAndOnlyApplySavesThem()
	{
		Play.fresh();
		Settings s = ProfileManager.settings;
		// Settings are written before the scene loads so the option sliders and the music player
		// start from them; touchControl true marks selectedSprite[1].
		s.musicVolume.setValue(0.4f);
		s.sfxVolume.setValue(0.6f);
		s.sensitivity.setValue(0.8f);
		s.touchControl.setValue(true);
		Menu m = shop();
		OptionPanel o = m.optionPanelScript;
		Assert.Equal(0.4f, o.musicVolume.value);
		Assert.Equal(0.6f, o.soundVolume.value);
		Assert.Equal(0.8f, o.sensitivity.value);
		Assert.True(o.selectedSprite[1].gameObject.activeSelf);
		Assert.False(o.selectedSprite[0].gameObject.activeSelf);
		Assert.Equal(0.4f, m.soundManager.backgroundMusic.volume);
		Assert.True(m.soundManager.backgroundMusic.isPlaying);

		// Opening options plays the click sound at the saved sfx volume of 0.6.
		Play.click<HeaderPanel>("openOption");
		Assert.Equal(0.6f, m.soundManager.click.volume);
		Assert.True(m.soundManager.click.isPlaying);
		// A slider moved and then cancelled leaves the saved value at 0.4.
		o.musicVolume.value = 0.1f;
		Play.click<OptionPanel>("cancelOption");
		Assert.Equal(0.4f, (float)s.musicVolume);

		Play.click<HeaderPanel>("openOption");
		o.musicVolume.value = 0.1f;
		o.soundVolume.value = 0.2f;
		o.sensitivity.value = 0.3f;
		// Unlike the sliders, the tilt choice shows in settings before apply and flips the marked
		// sprite to index 0.
		Play.click<OptionPanel>("chooseTilt");
		Assert.False(s.touchControl);
		Assert.True(o.selectedSprite[0].gameObject.activeSelf);
		// Apply stores all three slider values, sets the music to the new volume and closes the
		// panel.
		Play.click<OptionPanel>("applyOption");
		Assert.Equal(0.1f, (float)s.musicVolume);
		Assert.Equal(0.2f, (float)s.sfxVolume);
		Assert.Equal(0.3f, (float)s.sensitivity);
		Assert.False(s.touchControl);
		Assert.Equal(0.1f, m.soundManager.backgroundMusic.volume);
		Assert.False(m.optionPanel.activeSelf);
	}

	[Fact]
	public void FuelComesBackOneUnitPerIntervalUpToTen()
	{
		UserProfile p = Play.fresh();
		p.fuel.setValue(7);
		// 700 seconds since the last refill gives 7 to 9 fuel (0.9 fill), with a visible timer
		// reading 04:59.
		p.lastGenFuel.setValue(DateTime.Now.AddSeconds(-700));
		HeaderPanel h = shop().headerPanelScript;
		Assert.Equal(9, (int)p.fuel);
		Assert.Equal(0.9f, h.fuelSprite.fillAmount, 3);
		Assert.True(h.timeSprite.gameObject.activeSelf);
		Assert.Equal("04", h.minuteLabel.text);
		Assert.Equal("59", h.secondLabel.text);
		// Another 700 seconds would add two more units, but fuel stops at ten.
		p.lastGenFuel.setValue(DateTime.Now.AddSeconds(-700));
		Engine.frame(Play.FRAME);
		Assert.Equal(10, (int)p.fuel);
		// The frame after fuel reaches ten hides the timer and fills the bar.
		Engine.frame(Play.FRAME);
		Assert.False(h.timeSprite.gameObject.activeSelf);
		Assert.Equal(1f, h.fuelSprite.fillAmount);
	}

	/// <summary>
	/// Runs once per row: each header buy button opens Payment on the matching tab.
	/// </summary>
	[Theory]
	[InlineData("buyMoreCoin", PaymentMenu.PAYMENT_TYPE.COIN)]
	[InlineData("buyMoreZombie", PaymentMenu.PAYMENT_TYPE.ZOMBIE)]
	[InlineData("buyMoreFuel", PaymentMenu.PAYMENT_TYPE.FUEL)]
	public void HeaderBuyButtonsOpenTheirStoreTab(string button, PaymentMenu.PAYMENT_TYPE tab)
	{
		Play.fresh();
		shop();
		Play.click<HeaderPanel>(button);
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.Equal(tab, PaymentMenu.paymentType);
	}

	[Fact]
	public void HeaderAndQuitDialogPagesReachThePhoneSdk()
	{
		Play.fresh();
		shop();
		// Play.log returns the output written during the delegate; the SDK calls are counted from
		// it.
		string log = Play.log(delegate
		{
			Play.click<HeaderPanel>("openLeaderboard");
			Play.click<HeaderPanel>("openMoreGames");
			Play.click<HeaderPanel>("openShare");
			Play.click<HeaderPanel>("rateUs");
			// The first back closes the case panel open at start, the second opens the quit dialog
			// whose links follow.
			Play.click<Menu>("back");
			Play.click<Menu>("back");
			Play.click<QuitGamePanel>("openSubmarineRun");
			Play.click<QuitGamePanel>("openSpaceShooter");
			Play.click<QuitGamePanel>("openCrazyMotor");
			Play.click<QuitGamePanel>("feedBack");
		});
		// More games, the three game links and feedback each log onShowMore, giving five; the
		// other calls appear once each.
		Assert.Equal(5, count(log, "com.jalnevex.engine.SDK.onShowMore()"));
		Assert.Equal(1, count(log, "com.jalnevex.engine.SDK.onShowLeaderboard()"));
		Assert.Equal(1, count(log, "com.jalnevex.engine.SDK.onShare()"));
		Assert.Equal(1, count(log, "com.jalnevex.engine.SDK.onRate()"));
	}

	[Fact]
	public void ChaptersUnlockForZombiesAndTheChoiceIsRemembered()
	{
		UserProfile p = Play.fresh();
		// 3500 zombies cover chapter 2 at 3000, leaving 500, which is too few for chapter 3 at
		// 5000.
		p.zombie.setValue(3500);
		ChooseMapPanel c = shop().chooseMapPanelScript;
		Play.click<Menu>("play");
		Assert.True(c.map2_locked.gameObject.activeSelf);
		Play.click<ChooseMapPanel>("chooseMap_2");
		Assert.True(c.chooseMapDialog.gameObject.activeSelf);
		Assert.Equal("3000", c.unlockPrice.text);
		Play.click<ChooseMapPanel>("unlockMap");
		Assert.Equal(500, (int)p.zombie);
		Assert.True(p.isMap2_Unlocked);
		Assert.True(c.map2_unlocked.gameObject.activeSelf);
		Assert.False(c.map2_locked.gameObject.activeSelf);
		Assert.True(c.selectLabel[1].gameObject.activeSelf);
		Assert.False(c.selectLabel[0].gameObject.activeSelf);
		Assert.Equal(1, (int)p.lastPlayedMap);
		// Unlocking also selects the chapter, saves lastPlayedMap 1 and closes the dialog.
		Assert.Equal(MenuData.MAP.CHAPTER_2, MenuData.selected_map);
		Assert.False(c.chooseMapDialog.gameObject.activeSelf);

		Play.click<ChooseMapPanel>("chooseMap_3");
		Assert.Equal("5000", c.unlockPrice.text);
		Play.click<ChooseMapPanel>("unlockMap");
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.Equal(PaymentMenu.PAYMENT_TYPE.ZOMBIE, PaymentMenu.paymentType);
		Assert.False(p.isMap3_Unlocked);
		Assert.Equal(500, (int)p.zombie);
	}

	[Fact]
	public void TheFreeEditionOffersTheFullVersionInsteadOfAnUnlock()
	{
		UserProfile p = Play.fresh();
		p.isFullVersion.setValue(false);
		p.zombie.setValue(9000);
		ChooseMapPanel c = shop().chooseMapPanelScript;
		Play.click<Menu>("play");
		Play.click<ChooseMapPanel>("chooseMap_3");
		// In the free edition the dialog shows GET instead of a price, and unlockMap opens a web
		// page while the chapter stays locked and the zombies stay as they were.
		Assert.Equal("GET", c.unlockPrice.text);
		string log = Play.log(delegate { Play.click<ChooseMapPanel>("unlockMap"); });
		Assert.Contains("OpenURL http://game-shop.example/d/index.php", log);
		Assert.False(p.isMap3_Unlocked);
		Assert.Equal(9000, (int)p.zombie);
	}

	[Fact]
	public void PowerUpsCostAHundredCoinsEach()
	{
		UserProfile p = Play.fresh();
		// Three power-ups at 100 coins each take 350 down to 50; the fourth cannot be paid and
		// opens the coin store.
		p.coin.setValue(350);
		PowerUpPanel u = shop().powerUpPanelScript;
		Play.click<Menu>("play");
		Play.click<Menu>("play");
		Play.click<PowerUpPanel>("buyMissileBox");
		Play.click<PowerUpPanel>("buyHealthPotion");
		Play.click<PowerUpPanel>("buyHeadStart");
		Assert.Equal(50, (int)p.coin);
		Assert.Equal(1, (int)p.numberMissileBox);
		Assert.Equal(1, (int)p.numberHealthPotion);
		Assert.Equal(1, (int)p.numberHeadStart);
		Assert.Equal("Currently owned: 1", u.numberHeadStart.text);
		Assert.Equal("Currently owned: 1", u.numberMissileBox.text);
		Play.click<PowerUpPanel>("buyDoubleReward");
		Assert.Equal(0, (int)p.numberDoubleReward);
		Assert.Equal("Payment", Application.loadedLevelName);
		Assert.Equal(PaymentMenu.PAYMENT_TYPE.COIN, PaymentMenu.paymentType);
	}

	[Fact]
	public void EachSpinAwardsTheGiftItStopsOn()
	{
		UserProfile p = Play.fresh();
		shop();
		RollGift r = Play.find<RollGift>();
		// A fresh profile has no spin timestamp, so the button offers the free spin.
		Assert.Equal("FREE", r.buttonSpinText.text);
		// The first spin is the free one; the rest are paid, so that many gifts are seen.
		for (int spin = 0; spin < 30; spin++)
		{
			// Zeroing every counter before each spin means the only nonzero value afterwards is
			// the gift.
			IntProfileData[] counts = { p.zombie, p.numberHeadStart, p.numberHealthPotion, p.numberMissileBox, p.numberDoubleReward };
			foreach (IntProfileData c in counts)
				c.setValue(0);
			// Spin 0 is free, so coins start at 0; paid spins start at 250, the price, so coins
			// are again 0 unless the gift is coins.
			p.coin.setValue(spin == 0 ? 0 : 250);
			p.fuel.setValue(5);
			// The spin logs the gift's name, trimmed here for comparison.
			string gift = Play.log(delegate { Play.click<RollGift>("OnClick"); }).Trim();
			Assert.True(RollGift.isRolling);
			Assert.False(RollGift.isFreeRoll);
			Assert.False(r.GetComponent<UIButton>().isEnabled);
			// Twenty seconds covers a full roll; afterwards the button is enabled again and shows
			// the 250-coin price.
			Play.wait(20);
			Assert.False(RollGift.isRolling);
			Assert.True(r.GetComponent<UIButton>().isEnabled);
			Assert.Equal("250", r.buttonSpinText.text);
			// The reel stops with items[9] at local x below 1, the result slot.
			Assert.True(r.items[9].transform.localPosition.x < 1);
			// The result slot is one of the reel's items, so its own art is only sure on the first spin.
			if (spin == 0)
				Assert.Equal(gift.ToLower(), r.items[9].GetComponentInChildren<UISprite>().spriteName);
			// Turns the balances back into a gift name: coins and zombies include the amount, and
			// fuel counts only if it reached ten from the seeded 5.
			string got = p.coin > 0 ? "Coin" + p.coin : p.zombie > 0 ? "Zombie" + p.zombie : p.fuel == 10 ? "Fuel"
				: p.numberHeadStart == 1 ? "HeadStart" : p.numberHealthPotion == 1 ? "HPBox" : p.numberMissileBox == 1 ? "Ammo"
				: p.numberDoubleReward == 1 ? "X2" : "nothing";
			Assert.Equal(gift, got);
		}
		// The spins save the free-spin timestamp under this key.
		Assert.True(PlayerPrefs.HasKey("occsgo"));
	}

	[Fact]
	public void APaidSpinNeeds250Coins()
	{
		UserProfile p = Play.fresh();
		// A timestamp of now rules out the free spin, and 249 coins is one short of the price.
		PlayerPrefs.SetString("occsgo", DateTime.Now.Ticks.ToString());
		p.coin.setValue(249);
		shop();
		Play.click<Menu>("caseClick");
		Assert.Equal("250", Play.find<RollGift>().buttonSpinText.text);
		Play.click<RollGift>("OnClick");
		Assert.False(RollGift.isRolling);
		Assert.Equal(249, (int)p.coin);
		// Exactly 250 is enough; the spin takes the price and leaves 0.
		p.coin.setValue(250);
		Play.click<RollGift>("OnClick");
		Assert.True(RollGift.isRolling);
		Assert.Equal(0, (int)p.coin);
	}
}
