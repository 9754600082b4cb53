// Stands in for the PlayFab client SDK (the game server keeping player data and friends).
// A plain stand-in, not a rebuilt SDK: no network; calls answer at once from data kept in memory.
// The player's own data is PlayFabClientAPI.UserData; friends and their data are what the host
// puts in PlayFabClientAPI.Friends and PlayFabClientAPI.FriendData.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
	public class PlayFabError
	{
		public string ErrorMessage;
		public string GenerateErrorReport() { return ErrorMessage; }
	}

	public static class PlayFabClientAPI
	{
		/// <summary>The signed-in player's user data (key to value), as UpdateUserData left it.</summary>
		public static Dictionary<string, string> UserData = new Dictionary<string, string>();
		/// <summary>The player's friends, for GetFriendsList; the host fills it.</summary>
		public static List<FriendInfo> Friends = new List<FriendInfo>();
		/// <summary>Each friend's user data by FriendPlayFabId, for GetUserData; the host fills it.</summary>
		public static Dictionary<string, Dictionary<string, string>> FriendData = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>Signs in (always succeeds).</summary>
		public static void LoginWithFacebook(LoginWithFacebookRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			resultCallback(new LoginResult());
		}

		/// <summary>Stores request.Data into UserData.</summary>
		public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			foreach (KeyValuePair<string, string> kv in request.Data) UserData[kv.Key] = kv.Value;
			if (resultCallback != null) resultCallback(new UpdateUserDataResult());
		}

		/// <summary>The data of the friend request.PlayFabId names (none when the host gave none).</summary>
		public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			Dictionary<string, string> src;
			if (!FriendData.TryGetValue(request.PlayFabId, out src)) src = new Dictionary<string, string>();
			GetUserDataResult r = new GetUserDataResult { Data = new Dictionary<string, UserDataRecord>() };
			foreach (KeyValuePair<string, string> kv in src)
				r.Data[kv.Key] = new UserDataRecord { Value = kv.Value };
			resultCallback(r);
		}

		/// <summary>Friends as the host gave them.</summary>
		public static void GetFriendsList(GetFriendsListRequest request, Action<GetFriendsListResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			resultCallback(new GetFriendsListResult { Friends = new List<FriendInfo>(Friends) });
		}

		/// <summary>For the host: no player data, no friends.</summary>
		public static void Reset()
		{
			UserData.Clear();
			Friends.Clear();
			FriendData.Clear();
		}
	}
}

namespace PlayFab.ClientModels
{
	public class LoginWithFacebookRequest { public bool? CreateAccount; }
	public class LoginResult { }
	public class UpdateUserDataRequest { public Dictionary<string, string> Data; }
	public class UpdateUserDataResult { }
	public class GetUserDataRequest { public string PlayFabId; }
	public class GetUserDataResult { public Dictionary<string, UserDataRecord> Data; }
	public class UserDataRecord { public string Value; }
	public class GetFriendsListRequest { public bool? IncludeFacebookFriends; }
	public class GetFriendsListResult { public List<FriendInfo> Friends; }
	public class FriendInfo { public string FriendPlayFabId; public UserFacebookInfo FacebookInfo; }
	public class UserFacebookInfo { public string FacebookId; public string FullName; }
}
