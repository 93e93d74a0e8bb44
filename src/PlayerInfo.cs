using UnityEngine;

/// <summary>
/// The player's progress and sound choice, saved in PlayerPrefs. The first level, scene 3, is
/// open from the start.
/// </summary>
public static class PlayerInfo
{
	public static int currentUnlockedLevel = 3;
	public static bool soundOn = true;

	public static void SaveValues()
	{
		PlayerPrefs.SetInt("currentUnlockedLevel", currentUnlockedLevel);
		PlayerPrefs.SetInt("soundOn", soundOn ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void LoadValues()
	{
		currentUnlockedLevel = PlayerPrefs.GetInt("currentUnlockedLevel", 3);
		soundOn = PlayerPrefs.GetInt("soundOn", 1) == 1;
	}
}
