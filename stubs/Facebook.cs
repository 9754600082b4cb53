// Stands in for the Facebook SDK's FB class (log-in, friends, app requests, sharing).
// A plain stand-in, not a rebuilt SDK: no network; a log-in signs in a local user, friends and
// incoming requests are what the host puts in the lists, and what the game sends is kept in
// public lists a test can read.
using System;
using System.Collections.Generic;

/// <summary>A Facebook friend as the host gives it.</summary>
public class FBFriend
{
	public string id;
	public string name;
	public string pictureUrl;
}

/// <summary>A request another player sent to this player; data is the sender's data string (e.g. "life", "asklife", "invite").</summary>
public class FBAppRequest
{
	public string id;
	public string fromId;
	public string fromName;
	public string data;
}

/// <summary>A request this player sent, as FB.AppRequest got it.</summary>
public class FBSentRequest
{
	public string message;
	public string[] to;
	public string data;
}

/// <summary>A post this player shared, as FB.Share got it.</summary>
public class FBShare
{
	public string title;
	public string description;
	public string link;
}

public static class FB
{
	/// <summary>True once Login signed the local user in; false after Logout.</summary>
	public static bool IsLoggedIn;
	/// <summary>The local user's id (the host may set it before Login).</summary>
	public static string UserId = "100001";
	/// <summary>The local user's name (the host may set it before Login).</summary>
	public static string UserName = "Local Player";
	/// <summary>The local user's picture URL (empty unless the host sets one).</summary>
	public static string UserPictureUrl = "";
	/// <summary>The user's friends; the host fills it.</summary>
	public static List<FBFriend> Friends = new List<FBFriend>();
	/// <summary>Requests sent to the user; the host fills it, DeleteRequest removes from it.</summary>
	public static List<FBAppRequest> AppRequests = new List<FBAppRequest>();
	/// <summary>Every AppRequest call, in order.</summary>
	public static List<FBSentRequest> SentRequests = new List<FBSentRequest>();
	/// <summary>Every Share call, in order.</summary>
	public static List<FBShare> Shares = new List<FBShare>();

	/// <summary>Signs the local user in and calls done(true).</summary>
	public static void Login(Action<bool> done)
	{
		IsLoggedIn = true;
		if (done != null) done(true);
	}

	/// <summary>Signs the user out.</summary>
	public static void Logout()
	{
		IsLoggedIn = false;
	}

	/// <summary>Sends a request (message, data) to the friends with the given ids: kept in SentRequests, then done(true).</summary>
	public static void AppRequest(string message, string[] to, string data, Action<bool> done = null)
	{
		SentRequests.Add(new FBSentRequest { message = message, to = to, data = data });
		if (done != null) done(true);
	}

	/// <summary>Removes the request with this id from AppRequests (once answered).</summary>
	public static void DeleteRequest(string id)
	{
		AppRequests.RemoveAll(r => r.id == id);
	}

	/// <summary>Shares a post: kept in Shares, then done(true).</summary>
	public static void Share(string title, string description, string link, Action<bool> done = null)
	{
		Shares.Add(new FBShare { title = title, description = description, link = link });
		if (done != null) done(true);
	}

	/// <summary>For the host: signed out, no friends, requests or records (the user's id and name stay).</summary>
	public static void Reset()
	{
		IsLoggedIn = false;
		Friends.Clear();
		AppRequests.Clear();
		SentRequests.Clear();
		Shares.Clear();
	}
}
