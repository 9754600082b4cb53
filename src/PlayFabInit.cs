using UnityEngine;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Signs in to the game server once Facebook is logged in and loads the friends who play
/// (PlayerFBFriends, for the map); GetLevelScore shows their scores for the current level.
/// </summary>
public class PlayFabInit : MonoBehaviour
{
	public static PlayFabInit Instance;
	public List<Player> PlayerFBFriends;
	public FriendsList FriendsListInstance;
	// The last entry shown in FriendsListInstance; -1 while it is empty.
	public int CurrentIndex = -1;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable()
	{
		FBMainMenu.LoggedInEvent += OnLoggedIn;
	}

	void OnDisable()
	{
		FBMainMenu.LoggedInEvent -= OnLoggedIn;
	}

	void Start()
	{
		if (FB.IsLoggedIn)
			OnLoggedIn(true);
	}

	void OnLoggedIn(bool isLoggedIn)
	{
		if (!isLoggedIn) {
			PlayerFBFriends = null;
			return;
		}
		PlayFabClientAPI.LoginWithFacebook(new LoginWithFacebookRequest { CreateAccount = true }, result => {
			// Friends read the push token to tell this player when they beat them.
			PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = new Dictionary<string, string> { { "PushTag", PushNotificator.PushTag } } }, null, null);
			LoadFriends();
		}, error => Debug.Log(error.GenerateErrorReport()));
	}

	// Each friend with their saved data; levels finished = levels with stars.
	void LoadFriends()
	{
		PlayFabClientAPI.GetFriendsList(new GetFriendsListRequest { IncludeFacebookFriends = true }, result => {
			PlayerFBFriends = new List<Player>();
			foreach (FriendInfo f in result.Friends) {
				Player p = new Player { FacebookID = f.FacebookInfo.FacebookId, Name = f.FacebookInfo.FullName, Data = new Dictionary<string, string>() };
				p.FirstName = p.Name.Split(' ')[0];
				PlayFabClientAPI.GetUserData(new GetUserDataRequest { PlayFabId = f.FriendPlayFabId }, data => {
					foreach (KeyValuePair<string, UserDataRecord> kv in data.Data)
						p.Data[kv.Key] = kv.Value.Value;
					if (p.Data.ContainsKey(StoreManager.levelstarsStr))
						p.LevelsFinished = p.Data[StoreManager.levelstarsStr].Replace("0", "").Length;
				}, null);
				PlayerFBFriends.Add(p);
			}
		}, error => Debug.Log(error.GenerateErrorReport()));
	}

	/// <summary>
	/// Shows the friends who played the current level, best first. On the level complete
	/// screen, the best friend the player's score passes is beaten: recorded in
	/// SliderControlHorizontal and shown in the LcFBShare pop-up.
	/// </summary>
	public void GetLevelScore()
	{
		LoadFriends();
		string key = "level" + MironoLevelParserXML.currentLevel;
		List<Player> played = PlayerFBFriends.FindAll(p => p.Data.ContainsKey(key));
		foreach (Player p in played)
			p.Score = int.Parse(p.Data[key]);
		played.Sort((a, b) => b.Score - a.Score);
		foreach (Player p in played) {
			p.ProfilePic = FBMainMenu.Instance.GetProfilePic(p.FacebookID);
			FriendsListInstance.AddProfilePic(p, ++CurrentIndex);
			if (LcFBShare.Obj && !levelCompleteScriptNSR.IsFBscoreBeated && p.Score < SliderControlHorizontal.CurrentPlayerLevelScore) {
				levelCompleteScriptNSR.IsFBscoreBeated = true;
				SliderControlHorizontal.beatedScore = "" + p.Score;
				SliderControlHorizontal.beatedPersonName = p.Name;
				SliderControlHorizontal.beatedPic = p.ProfilePic;
				p.Data.TryGetValue("PushTag", out SliderControlHorizontal.beatedPushtoken);
				LcFBShare.Obj.FBPopupTween();
			}
		}
	}
}
