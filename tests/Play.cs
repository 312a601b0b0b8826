using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Runs the scenes as the example does: its builders, the engine stand-in's frames, and clicks sent
/// as the widget library sends them. Each test starts from empty prefs and a new profile.
/// </summary>
public static class Play
{
	public const float FRAME = 1f / 30f;

	public static UserProfile fresh()
	{
		Scenes.register();
		Engine.pendingLevel = null;
		PlayerPrefs.open(null);
		ProfileManager.settings = null;
		ProfileManager.userProfile = null;
		ProfileManager.init();
		GameData.isDoubleReward = false;
		GameData.isHeadStartEnable = false;
		GameData.car = GameData.CarType.JAGUAR_IV;
		MenuData.selected_map = MenuData.MAP.CHAPTER_1;
		CarStats.totalScore.Value = 0;
		CarStats.totalKillZombie.Value = 0;
		Advertisement.result = ShowResult.Finished;
		Time.timeScale = 1f;
		Engine.quit = false;
		RollGift.isRolling = false;
		RollGift.isFreeRoll = false;
		PaymentMenu.paymentType = PaymentMenu.PAYMENT_TYPE.COIN;
		// 0 until Menu.Awake sets it by edition.
		MenuData.FUEL_REGEN_DELTA = 0;
		return ProfileManager.userProfile;
	}

	public static void load(string scene)
	{
		Engine.load(scene);
		Engine.frame(FRAME);
	}

	// The first of that type on a shown object, else the first, as the example's commands find it.
	public static T find<T>() where T : Component
	{
		return (T)Program.find(typeof(T), -1);
	}

	// The example's click: a missing handler or a hidden button fails the test.
	public static void click<T>(string method) where T : Component
	{
		string arg = typeof(T).FullName + "." + method;
		Assert.True(Program.click(arg), arg);
	}

	public static void wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / FRAME); i++)
			Engine.frame(FRAME);
	}

	// What the scripts log while the action runs.
	public static string log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter captured = new StringWriter();
		Console.SetOut(captured);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return captured.ToString();
	}
}
