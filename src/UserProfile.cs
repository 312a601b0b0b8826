/*
 * Building a UserProfile reads every key once: counters and flags through profile values, and shop
 * state through Json.NET, with a new object when a key is absent. Changes to the shop objects stay
 * in memory until the matching save method writes the whole object back under its key. Each select
 * method sets one field and rewrites all of shop_data. None of these methods calls
 * PlayerPrefs.Save, so the write lasts past a restart only after Save runs.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// The player's saved progress. Counters and flags are profile values; the shop's owned items and
/// selections are stored as JSON, each under its own key.
/// </summary>
public class UserProfile
{
	public BoolProfileData isFullVersion, isMap2_Unlocked, isMap3_Unlocked;
	public IntProfileData fuel, coin, zombie;
	public IntProfileData numberMissileBox, numberHealthPotion, numberHeadStart, numberDoubleReward;
	public IntProfileData numberViewVideo, rewardID, lastPlayedMap;
	public DateTimeProfileData lastGenFuel;

	public ShopData shop;
	public CarData cars;
	public GunData guns;
	public ArmorData armors;
	public MissilesData missiles;

	public UserProfile()
	{
		isFullVersion = new BoolProfileData("is_full_version", MenuData.IS_FULL_VERSION);
		isMap2_Unlocked = new BoolProfileData("is_map2_unlocked", false);
		isMap3_Unlocked = new BoolProfileData("is_map3_unlocked", false);
		// A full tank is 10, as HeaderPanel shows it.
		fuel = new IntProfileData("fuel", 10);
		coin = new IntProfileData("coin", 0);
		zombie = new IntProfileData("zombie", 0);
		numberMissileBox = new IntProfileData("number_missile_box", 0);
		numberHealthPotion = new IntProfileData("number_health_potion", 0);
		numberHeadStart = new IntProfileData("number_head_start", 0);
		numberDoubleReward = new IntProfileData("number_double_reward", 0);
		numberViewVideo = new IntProfileData("number_view_video", 0);
		rewardID = new IntProfileData("reward_id", 0);
		lastPlayedMap = new IntProfileData("last_played_map", 0);
		// The default is the moment the profile is built, and it is not stored until setValue.
		// Building the profile again before then picks up a new now.
		lastGenFuel = new DateTimeProfileData("last_gen_fuel", DateTime.Now);

		shop = load<ShopData>("shop_data");
		cars = load<CarData>("car_data");
		guns = load<GunData>("gun_data");
		armors = load<ArmorData>("armor_data");
		missiles = load<MissilesData>("missile_data");
	}

	/// <summary>
	/// The key is read only if present; malformed JSON under it throws from Json.NET and so out of
	/// the constructor.
	/// </summary>
	private static T load<T>(string key) where T : new()
	{
		if (PlayerPrefs.HasKey(key))
			return JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
		return new T();
	}

	private static void save(string key, object data)
	{
		PlayerPrefs.SetString(key, JsonConvert.SerializeObject(data));
	}

	public void saveMissileData()
	{
		save("missile_data", missiles);
	}

	public void saveGunData()
	{
		save("gun_data", guns);
	}

	public void saveArmorData()
	{
		save("armor_data", armors);
	}

	public void saveCarData()
	{
		save("car_data", cars);
	}

	/// <summary>
	/// The id is stored as given. Nothing here checks it against the number of missiles.
	/// </summary>
	public void selectMissile(int id)
	{
		shop.selectedMissile = id;
		save("shop_data", shop);
	}

	public void selectGun(int id)
	{
		shop.selectedGun = id;
		save("shop_data", shop);
	}

	public void selectArmor(int id)
	{
		shop.selectedArmor = id;
		save("shop_data", shop);
	}

	public void selectCar(int id)
	{
		shop.selectedCar = id;
		save("shop_data", shop);
	}
}
