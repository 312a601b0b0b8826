// The start: does the engine's part for the game's scripts. It opens the Shop scene, runs frames
// of 1/30 s and takes one command a line from standard input, printing what the scripts log.
// Arguments: the PlayerPrefs file (default prefs.json) and the gift-code list (default giftcodes.txt).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using com.dev.util.giftcode;

public static class Program
{
	const float FRAME = 1f / 30f;

	public static void Main(string[] args)
	{
		PlayerPrefs.open(args.Length > 0 ? args[0] : "prefs.json");
		GiftCodeServer.codesFile = args.Length > 1 ? args[1] : "giftcodes.txt";
		Scenes.register();
		Engine.load("Shop");
		Engine.frame(FRAME);
		Console.WriteLine("Shop opened. Commands: click Type.method | click Type[i].method | wait SECONDS | key Escape | type TEXT | press CAPTION | slide VALUE NAME | enable Type | show");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			run(line.Trim());
		PlayerPrefs.Save();
	}

	static void run(string line)
	{
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (verb)
		{
			case "click":
				click(arg);
				break;
			case "wait":
				float seconds;
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("wait takes seconds, such as: wait 2.5");
					return;
				}
				for (int i = 0; i < Math.Round(seconds / FRAME) && !Engine.quit; i++)
					Engine.frame(FRAME);
				break;
			case "key":
				Input.keyUp = arg == "Escape" ? KeyCode.Escape : KeyCode.None;
				Engine.frame(FRAME);
				break;
			case "type":
				GUI.typed = arg;
				Engine.frame(FRAME);
				break;
			case "press":
				GUI.pressed = arg;
				Engine.frame(FRAME);
				break;
			case "slide":
				slide(arg);
				break;
			case "enable":
				Behaviour b = find(arg, -1) as Behaviour;
				if (b == null)
				{
					Console.WriteLine("no " + arg + " in this scene");
					return;
				}
				b.enabled = true;
				Engine.frame(FRAME);
				break;
			case "show":
				show();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + verb);
				break;
		}
	}

	// "Type.method" or "Type[i].method": the press that the widget library sends to the handler.
	public static bool click(string arg)
	{
		int dot = arg.LastIndexOf('.');
		string type = dot < 0 ? arg : arg.Substring(0, dot);
		string method = dot < 0 ? "" : arg.Substring(dot + 1);
		int index = -1;
		int open = type.IndexOf('[');
		if (open > 0 && type.EndsWith("]") && int.TryParse(type.Substring(open + 1, type.Length - open - 2), out index))
			type = type.Substring(0, open);
		Component c = find(type, index);
		if (c == null || c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null)
		{
			Console.WriteLine("no " + arg + " in this scene");
			return false;
		}
		if (!c.gameObject.activeInHierarchy)
		{
			Console.WriteLine(c.gameObject.name + " is hidden");
			return false;
		}
		c.gameObject.SendMessage(method);
		Engine.frame(FRAME);
		return true;
	}

	// "VALUE NAME": the drag that the widget library passes on to the shown slider of that name.
	static void slide(string arg)
	{
		int space = arg.IndexOf(' ');
		float value;
		if (space < 0 || !float.TryParse(arg.Substring(0, space), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
		{
			Console.WriteLine("slide takes a value and a name, such as: slide 0.3 Music Volume");
			return;
		}
		string name = arg.Substring(space + 1).Trim();
		foreach (GameObject go in Engine.objects)
		{
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null && go.name == name && go.activeInHierarchy)
			{
				slider.value = value;
				Engine.frame(FRAME);
				return;
			}
		}
		Console.WriteLine("no shown slider " + name);
	}

	// The index-th component of the game's type of that name, or with no index the first on a shown object.
	static Component find(string typeName, int index)
	{
		Type type = typeof(Menu).Assembly.GetType(typeName);
		return type == null ? null : find(type, index);
	}

	public static Component find(Type type, int index)
	{
		Component first = null;
		int n = 0;
		foreach (GameObject go in Engine.objects)
		{
			foreach (Component c in go.components)
			{
				if (!type.IsInstanceOfType(c))
					continue;
				if (n++ == index || (index < 0 && go.activeInHierarchy))
					return c;
				if (first == null && index < 0)
					first = c;
			}
		}
		return first;
	}

	// The scene's name, then each shown label, sprite, slider and pressed or disabled button, by object name.
	static void show()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeInHierarchy)
				continue;
			UILabel l = go.GetComponent<UILabel>();
			if (l != null)
				Console.WriteLine("  " + go.name + ": " + l.text.Replace("\n", " ") + (l.color.Equals(Color.red) ? " (red)" : ""));
			UISprite s = go.GetComponent<UISprite>();
			if (s != null)
				Console.WriteLine("  " + go.name + ": sprite " + s.spriteName + ", fill " + s.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
			UISlider slider = go.GetComponent<UISlider>();
			if (slider != null)
				Console.WriteLine("  " + go.name + ": slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
			UIButton b = go.GetComponent<UIButton>();
			if (b != null && (b.state != UIButtonColor.State.Normal || !b.isEnabled))
				Console.WriteLine("  " + go.name + ": " + (b.isEnabled ? b.state.ToString() : "off"));
		}
		foreach (string s in GUI.shown)
			Console.WriteLine("  GUI " + s);
	}
}
