// The engine's part for the game's scenes: each builder makes the objects of one scene from the
// game's classes and sets the fields that the editor would set. Nothing else is drawn or simulated.
using UnityEngine;
using com.dev.util.giftcode;

public static class Scenes
{
	/// <summary>
	/// The keys are the names that Engine.load looks up through its dictionary indexer, so a name
	/// with no builder throws KeyNotFoundException there. The three play names share one builder
	/// and get the same objects.
	/// </summary>
	public static void register()
	{
		Engine.scenes["Shop"] = shop;
		Engine.scenes["Payment"] = payment;
		Engine.scenes["FreeCoin"] = freeCoin;
		Engine.scenes["ScenePlay"] = play;
		Engine.scenes["ScenePlay1"] = play;
		Engine.scenes["ScenePlay2"] = play;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects. The parent is set before
	/// SetActive because activeInHierarchy reads the parent. SetActive(true) on a new object
	/// returns at once, since objects start active.
	/// </summary>
	static GameObject make(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Inside Engine.load, wake returns early, so the component's Awake waits for load's own wake
	/// pass. This lets a builder fill fields after AddComponent and before any script reads them.
	/// </summary>
	static T add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return make(name, parent, active).AddComponent<T>();
	}

	static UILabel label(string name, GameObject parent, string text)
	{
		UILabel l = add<UILabel>(name, parent);
		l.text = text;
		return l;
	}

	static UISprite sprite(string name, GameObject parent, string spriteName, bool active = true)
	{
		UISprite s = add<UISprite>(name, parent, active);
		s.spriteName = spriteName;
		return s;
	}

	/// <summary>
	/// The caption sits on a child object named Caption. The button object carries only its
	/// Transform and UIButton, so GetComponentInChildren&lt;UILabel&gt; on it finds that caption.
	/// </summary>
	static UIButton button(string name, GameObject parent, string caption)
	{
		UIButton b = add<UIButton>(name, parent);
		label("Caption", b.gameObject, caption);
		return b;
	}

	static SoundManager sound(GameObject parent)
	{
		SoundManager s = add<SoundManager>("Sound", parent);
		s.backgroundMusic = add<AudioSource>("Music", s.gameObject);
		s.click = add<AudioSource>("Click", s.gameObject);
		return s;
	}

	/// <summary>
	/// Each child starts hidden and is named with its index; for example, ("Car", parent, 3) gives
	/// Car 0, Car 1 and Car 2. None of them shows until a script activates it.
	/// </summary>
	static GameObject[] children(string name, GameObject parent, int count)
	{
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++)
			all[i] = make(name + " " + i, parent, false);
		return all;
	}

	static void shop()
	{
		GameObject group3d = make("Models", null);
		Menu m = add<Menu>("Menu", null);
		m.carsGroup = make("Cars", group3d);
		m.missilesGroup = make("Missiles", group3d);
		m.gunsGroup = make("Guns", group3d);
		m.cars = children("Car", m.carsGroup, MenuData.NUMBER_CAR);
		m.missiles = children("Missile", m.missilesGroup, MenuData.NUMBER_MISSILES);
		m.guns = children("Gun", m.gunsGroup, MenuData.NUMBER_GUNS);
		// armors runs parallel to cars: armors[i] is the CarArmor on cars[i], and its own armor
		// children hang under that car.
		m.armors = new CarArmor[m.cars.Length];
		for (int i = 0; i < m.cars.Length; i++)
		{
			m.armors[i] = m.cars[i].AddComponent<CarArmor>();
			m.armors[i].armors = children("Armor", m.cars[i], MenuData.NUMBER_ARMOR);
		}
		// FreeLookCam.Awake takes its offset from the car group at the origin and the camera at
		// (0,2,-6), giving (0,2,-6). When the camera follows the gun, it moves to (0,3.2,-6).
		m.gunsGroup.transform.position = new Vector3(0, 1.2f, 0);

		GameObject cam = make("Main Camera", null);
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 2, -6);
		m.freeLookCam = cam.AddComponent<FreeLookCam>();
		// car is set after AddComponent but before FreeLookCam.Awake reads it, because Awake runs
		// only after this builder returns.
		m.freeLookCam.car = m.carsGroup.transform;
		m.freeLookCam.gun = m.gunsGroup.transform;

		GameObject ui = make("UI Root", null);
		m.soundManager = sound(ui);
		m.header = make("Header", ui);
		m.headerPanelScript = m.header.AddComponent<HeaderPanel>();
		HeaderPanel h = m.headerPanelScript;
		h.coinLabel = label("Coins", m.header, "");
		h.zombieLabel = label("Zombies", m.header, "");
		h.fuelSprite = sprite("Fuel", m.header, "fuel");
		h.timeSprite = sprite("Fuel Timer", m.header, "clock");
		h.minuteLabel = label("Minutes", h.timeSprite.gameObject, "");
		h.secondLabel = label("Seconds", h.timeSprite.gameObject, "");
		m.fuelRefillRate = label("Refill Rate", m.header, "Free edition: 1 fuel every 15 minutes").gameObject;

		m.shopPanel = make("Shop Panel", ui);
		m.carsPanel = make("Cars Panel", m.shopPanel);
		m.carName = label("Car Name", m.carsPanel, "");
		m.speedSprite = sprite("Speed", m.carsPanel, "bar");
		m.handlingSprite = sprite("Handling", m.carsPanel, "bar");
		m.durabilitySprite = sprite("Durability", m.carsPanel, "bar");
		m.numberBullet = label("Bullets", m.carsPanel, "");
		m.gunsPanel = make("Guns Panel", m.shopPanel);
		m.gunName = label("Gun Name", m.gunsPanel, "");
		m.damageSprite = sprite("Damage", m.gunsPanel, "bar");
		m.reloadSprite = sprite("Fire Rate", m.gunsPanel, "bar");
		m.armorPanel = make("Armor Panel", m.shopPanel);
		m.armorName = label("Armor Name", m.armorPanel, "");
		m.armorDesc = label("Armor Description", m.armorPanel, "");
		m.missilesPanel = make("Missiles Panel", m.shopPanel);
		m.missileName = label("Missile Name", m.missilesPanel, "");
		m.missileNumber = label("Missiles Owned", m.missilesPanel, "");
		m.missileDamage = sprite("Missile Damage", m.missilesPanel, "bar");
		m.missileAreaOfEffect = sprite("Area Of Effect", m.missilesPanel, "bar");
		m.buyByCoin = make("Buy By Coin", m.shopPanel);
		m.buyByCoinLabel = label("Coin Price", m.buyByCoin, "");
		m.buyByZombie = make("Buy By Zombie", m.shopPanel);
		m.buyByZombieLabel = label("Zombie Price", m.buyByZombie, "");
		m.buyFullversion = label("Buy Full Version", m.shopPanel, "Get the full version").gameObject;
		m.footerPanelScript = add<FooterPanel>("Footer", m.shopPanel);
		FooterPanel f = m.footerPanelScript;
		f.carButton = button("Car Tab", f.gameObject, "Cars");
		f.gunButton = button("Gun Tab", f.gameObject, "Guns");
		f.armorButton = button("Armor Tab", f.gameObject, "Armors");
		f.missileButton = button("Missile Tab", f.gameObject, "Missiles");
		// These lookups succeed because the footer's chain of parents is active while the scene is
		// built. GetComponentInChildren returns nothing under a hidden object.
		f.carButtonLabel = f.carButton.GetComponentInChildren<UILabel>();
		f.gunButtonLabel = f.gunButton.GetComponentInChildren<UILabel>();
		f.armorButtonLabel = f.armorButton.GetComponentInChildren<UILabel>();
		f.missileButtonLabel = f.missileButton.GetComponentInChildren<UILabel>();
		m.playButton = label("Play Button", ui, "PLAY").gameObject;
		m.backgroundPanel = make("Background", ui, false);

		// The panels from here on start hidden, so their scripts wake only when a script shows the
		// panel. Their children stay active themselves and appear together with the panel.
		m.chooseMapPanel = make("Choose Map Panel", ui, false);
		m.chooseMapPanelScript = m.chooseMapPanel.AddComponent<ChooseMapPanel>();
		ChooseMapPanel c = m.chooseMapPanelScript;
		c.map2_unlocked = sprite("Chapter 2", m.chooseMapPanel, "map2");
		c.map2_locked = sprite("Chapter 2 Locked", m.chooseMapPanel, "map2_locked");
		c.map3_unlocked = sprite("Chapter 3", m.chooseMapPanel, "map3");
		c.map3_locked = sprite("Chapter 3 Locked", m.chooseMapPanel, "map3_locked");
		// There are three selection labels, one per chapter. Only chapters 2 and 3 have locked and
		// unlocked sprites.
		c.selectLabel = new UILabel[3];
		for (int i = 0; i < 3; i++)
			c.selectLabel[i] = label("Chapter " + (i + 1) + " Selected", m.chooseMapPanel, "SELECTED");
		// The dialog is hidden on its own as well, so showing the map panel does not show it.
		c.chooseMapDialog = sprite("Unlock Dialog", m.chooseMapPanel, "dialog", false);
		c.unlockNotice = label("Unlock Notice", c.chooseMapDialog.gameObject, "");
		c.unlockPrice = label("Unlock Price", c.chooseMapDialog.gameObject, "");

		m.powerUpPanel = make("Power Up Panel", ui, false);
		m.powerUpPanelScript = m.powerUpPanel.AddComponent<PowerUpPanel>();
		PowerUpPanel p = m.powerUpPanelScript;
		p.numberMissileBox = label("Missile Box", m.powerUpPanel, "");
		p.numberHealthPotion = label("Health Potion", m.powerUpPanel, "");
		p.numberHeadStart = label("Head Start", m.powerUpPanel, "");
		p.numberDoubleReward = label("Double Reward", m.powerUpPanel, "");

		m.optionPanel = make("Option Panel", ui, false);
		m.optionPanelScript = m.optionPanel.AddComponent<OptionPanel>();
		OptionPanel o = m.optionPanelScript;
		// Program.slide finds these sliders by object name and needs them shown, so sliding Music
		// Volume works only after the option panel opens.
		o.soundVolume = add<UISlider>("Sound Volume", m.optionPanel);
		o.musicVolume = add<UISlider>("Music Volume", m.optionPanel);
		o.sensitivity = add<UISlider>("Sensitivity", m.optionPanel);
		o.touchToSteer = button("Touch To Steer", m.optionPanel, "Touch");
		// Index 0 is the tilt tick and index 1 is the touch tick.
		o.selectedSprite = new UISprite[] { sprite("Tilt Selected", m.optionPanel, "tick"), sprite("Touch Selected", m.optionPanel, "tick") };

		m.quitGamePanel = make("Quit Panel", ui, false);
		QuitGamePanel q = m.quitGamePanel.AddComponent<QuitGamePanel>();
		label("Quit Question", m.quitGamePanel, "Do you want to quit?");

		m.panelOpenCase = make("Open Case Panel", ui, false);
		// The spin script, its UIButton and the Spin Text label share one object. A click on
		// RollGift therefore reaches every behaviour on that object.
		RollGift r = add<RollGift>("Spin Button", m.panelOpenCase);
		r.gameObject.AddComponent<UIButton>();
		r.buttonSpinText = label("Spin Text", r.gameObject, "");
		r.freeLookCamera = cam;
		r.parentGameObj = m.panelOpenCase;
		// gifts and texts must stay in step: entry i of each names the same gift. Each gift name
		// becomes the object name and, lower-cased, the icon's sprite name; for example, Coin100
		// gives sprite coin100.
		string[] gifts = { "Coin100", "Coin300", "Coin1000", "Coin3000", "Fuel", "Zombie100", "Zombie300", "Zombie1000", "Zombie3000", "HeadStart", "HPBox", "Ammo", "X2" };
		string[] texts = { "100 coins", "300 coins", "1000 coins", "3000 coins", "Full fuel", "100 zombies", "300 zombies", "1000 zombies", "3000 zombies", "Head start", "Health potion", "Missile box", "Double reward" };
		GameObject reel = make("Reel", m.panelOpenCase);
		r.items = new GameObject[gifts.Length];
		for (int i = 0; i < gifts.Length; i++)
		{
			r.items[i] = make(gifts[i], reel);
			// Items are 210 apart along x: i = 0 sits at -1050, i = 5 at 0 and i = 12 at 1470.
			r.items[i].transform.localPosition = new Vector3(-1050 + 210 * i, 0, 0);
			sprite("Icon", r.items[i], gifts[i].ToLower());
			label("Text", r.items[i], texts[i]);
		}

		// These six panels get the menu before any of their Awake or Start methods runs. RollGift
		// is not in this list.
		BaseShopPanel[] panels = { h, f, c, p, o, q };
		foreach (BaseShopPanel panel in panels)
			panel.menu = m;
	}

	static void payment()
	{
		GameObject ui = make("UI Root", null);
		PaymentMenu pm = add<PaymentMenu>("Payment Menu", ui);
		pm.resourcesManager = add<GiftCodeResourcesManager>("Gift Code Resources", ui);
		pm.soundManager = sound(ui);
		pm.gold = label("Coin Packs", ui, "Coin packs 1-4").gameObject;
		pm.zombie = label("Zombie Packs", ui, "Zombie packs 1-4").gameObject;
		pm.fuel = label("Fuel Refill", ui, "Fuel refill").gameObject;
		pm.buyGoldButton = button("Coin Tab", ui, "Coins");
		pm.buyZombieButton = button("Zombie Tab", ui, "Zombies");
		pm.buyFuelButton = button("Fuel Tab", ui, "Fuel");
		pm.giftcode = button("Gift Code Tab", ui, "Gift code");
	}

	/// <summary>
	/// Thirteen receive buttons are built, and each FreeCoinButton holds its index and the scene.
	/// The Views label is added after the Caption child, so GetComponentInChildren&lt;UILabel&gt;
	/// on a button returns the caption, not the views count.
	/// </summary>
	static void freeCoin()
	{
		GameObject ui = make("UI Root", null);
		FreeCoinScene fc = add<FreeCoinScene>("Free Coin", ui);
		fc.receiveButton = new UIButton[13];
		fc.numberViewLabel = new UILabel[13];
		for (int i = 0; i < 13; i++)
		{
			fc.receiveButton[i] = button("Receive " + i, ui, "Receive");
			FreeCoinButton b = fc.receiveButton[i].gameObject.AddComponent<FreeCoinButton>();
			b.freeCoinScene = fc;
			b.id = i;
			fc.numberViewLabel[i] = label("Views", b.gameObject, "");
		}
		// The message lives under the dialog, so it shows only when the dialog is activated.
		fc.dialog = sprite("Dialog", ui, "dialog", false);
		fc.message = label("Message", fc.dialog.gameObject, "");
	}

	/// <summary>
	/// The Game Controller object is made before the cars. Its Awake therefore runs first in load's
	/// wake pass and hides every car but the chosen one, so the scripts of the hidden cars are
	/// never woken.
	/// </summary>
	static void play()
	{
		GameObject ui = make("UI Root", null);
		GameObject controller = make("Game Controller", null);
		GameObject cam = make("Main Camera", null);
		GameObject death = make("Death Camera", null, false);
		GameController g = controller.AddComponent<GameController>();
		g.cars = new GameObject[MenuData.NUMBER_CAR];
		for (int i = 0; i < g.cars.Length; i++)
		{
			GameObject car = make("Car " + i, null);
			car.transform.position = new Vector3(0, 0, -1);
			car.AddComponent<Rigidbody>();
			car.AddComponent<CarMovement>();
			car.AddComponent<CarStats>();
			// Because it is disabled, CarDead gets Awake during the scene load but no OnEnable.
			// Setting enabled to true later sends OnEnable, since the script is then awake and its
			// car shown.
			CarDead d = car.AddComponent<CarDead>();
			d.enabled = false;
			// The car's Animator is put into that field.
			d.mayCua = car.AddComponent<Animator>();
			sprite("Fire Left", car, "fire", false);
			sprite("Fire Right", car, "fire", false);
			// Headlights start shown and Smoke starts hidden. The two lists give the objects to
			// switch off and on when the car dies.
			d.gameObjDisableWhenDead = new GameObject[] { make("Headlights", car) };
			d.gameObjEnableWhenDead = new GameObject[] { make("Smoke", car, false) };
			g.cars[i] = car;
		}
		// The index must match SfxSoundType: explosion is 0, so PlaySfxSound(explosion) plays this
		// source.
		g.sfxSounds = new AudioSource[] { add<AudioSource>("Explosion Sound", controller) };
		// label() makes the object active; it is hidden straight after. No OnDisable is sent
		// because loading blocks messages.
		g.gamePlayGUI = label("Play GUI", ui, "Run!").gameObject;
		g.gamePlayGUI.SetActive(false);
		g.gameoverGUI = make("Game Over GUI", ui, false);
		g.recommendSprite = sprite("Recommended Item", g.gameoverGUI, "");
		g.recommendName = label("Recommended Name", g.gameoverGUI, "");
		g.recommendDescription = label("Recommended Description", g.gameoverGUI, "");
		g.offerCountItem = label("Owned", g.gameoverGUI, "");

		g.mainCamera = cam;
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 3.5f, -10);
		CameraFollow follow = cam.AddComponent<CameraFollow>();
		follow.zombieStartScene = label("Zombie Intro", null, "Zombies ahead!").gameObject;
		follow.zombieStartScene.SetActive(false);
		// The death camera object starts hidden. cam2 sits on it with a field of view of 30 and is
		// switched off, and cam1 is on its Ride Camera child.
		g.deathCamera = death;
		CameraForDeath cd = death.AddComponent<CameraForDeath>();
		cd.cam2 = death.AddComponent<Camera>();
		cd.cam2.fieldOfView = 30f;
		cd.cam2.enabled = false;
		cd.cam1 = add<Camera>("Ride Camera", death);
	}
}
