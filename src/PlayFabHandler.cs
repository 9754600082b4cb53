using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Saves the player's data (level bests, stars) on the game server for a Facebook player.
/// </summary>
public class PlayFabHandler : MonoBehaviour
{
	public static PlayFabHandler Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetPlayerData(string[] keys, string[] values)
	{
		if (!FB.IsLoggedIn)
			return;
		Dictionary<string, string> data = new Dictionary<string, string>();
		for (int i = 0; i < keys.Length; i++)
			data[keys[i]] = values[i];
		PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = data }, null, error => Debug.Log(error.GenerateErrorReport()));
	}
}
