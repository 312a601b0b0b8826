using UnityEngine;

/// <summary>
/// Scene change used by the menus.
/// </summary>
public class AutoFade
{
	public static void LoadLevel(string name)
	{
		Application.LoadLevel(name);
	}
}
