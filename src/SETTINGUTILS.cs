using UnityEngine;

/// <summary>
/// The player's sound and music settings, saved in PlayerPrefs (on when never saved).
/// </summary>
public static class SETTINGUTILS
{
	public static bool sound = true;
	public static bool music = true;

	public static void GetSaved_SoundStatus()
	{
		sound = PlayerPrefs.GetInt("soundValue", 1) == 1;
	}

	public static void GetSaved_MusicStatus()
	{
		music = PlayerPrefs.GetInt("musicValue", 1) == 1;
	}

	public static void saveSoundKey()
	{
		PlayerPrefs.SetInt("soundValue", sound ? 1 : 0);
	}

	public static void saveMusicKey()
	{
		PlayerPrefs.SetInt("musicValue", music ? 1 : 0);
	}
}
