// Stands in for PlayerPrefsX (arrays kept in PlayerPrefs). A working replacement: an array is
// kept as one string, its items separated by '|'.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] value)
	{
		PlayerPrefs.SetString(key, string.Join("|", value));
	}

	public static int[] GetIntArray(string key)
	{
		return GetIntArray(key, 0, 0);
	}

	/// <summary>The saved array, or defaultSize copies of defaultValue when the key is missing.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] d = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++) d[i] = defaultValue;
			return d;
		}
		return System.Array.ConvertAll(GetStringArray(key), int.Parse);
	}

	/// <summary>Items must not contain '|'.</summary>
	public static void SetStringArray(string key, string[] value)
	{
		PlayerPrefs.SetString(key, string.Join("|", value));
	}

	public static string[] GetStringArray(string key)
	{
		if (!PlayerPrefs.HasKey(key)) return new string[0];
		string s = PlayerPrefs.GetString(key);
		return s == "" ? new string[0] : s.Split('|');
	}
}
