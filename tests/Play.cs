using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;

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

	public static void click<T>(string method) where T : Component
	{
		find<T>().gameObject.SendMessage(method);
		Engine.frame(FRAME);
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
