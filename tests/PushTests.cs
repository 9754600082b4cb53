/*
 * Checks how push and local notifications reach the game. The constructor builds a scene with the
 * configs, the lives timer and both notification components. The tests then feed registrations and
 * payloads through Pushwoosh.Instance. They read the effects back from PlayerPrefs, static fields
 * and the lists that the Android component records.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Push notices (issue 10): PushNotificator wired to the Pushwoosh stand-in.</summary>
public class PushTests : SceneTest
{
	PushNotificationsAndroid local;

	public PushTests()
	{
		// Cleared before each test, so the registration test can tell a token stored now from one
		// left by an earlier test.
		PushNotificator.PushTag = string.Empty;
		Add<gameConfigs>("configs");
		Add<CountTimer>("lives");
		GameObject push = Obj("push");
		push.AddComponent<PushNotificator>();
		// Kept so the local-notification test can read what was scheduled and what was cleared.
		local = push.AddComponent<PushNotificationsAndroid>();
		// One frame lets the new components run before any test sends them events.
		Host.Frame();
	}

	/// <summary>
	/// Swaps Console.Out for a StringWriter while the action runs and restores it in finally, so a
	/// throwing action still leaves the console as it was. Returns everything that was written.
	/// </summary>
	static string Logged(Action a)
	{
		TextWriter was = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { a(); } finally { Console.SetOut(was); }
		return log.ToString();
	}

	[Fact]
	public void Registering_stores_the_token_and_a_failure_is_only_logged()
	{
		string log = Logged(() => Pushwoosh.Instance.FailRegistration("no service"));
		Assert.Contains("no service", log);
		Assert.Equal("", PushNotificator.PushTag);

		Pushwoosh.Instance.Register("tok-1");
		Assert.Equal("tok-1", PushNotificator.PushTag);
	}

	[Fact]
	public void A_fulllives_push_gives_unlimited_lives()
	{
		Pushwoosh.Instance.Deliver("{\"userdata\":{\"custom\":\"fulllives\"}}");

		// GivenLives holds the grant time as a date string; being within a minute of now shows
		// this delivery set it.
		Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("GivenLives"))).TotalMinutes < 1);
		Assert.True(gameConfigs.mee.GotUnlimitedLives);
		CountTimer.Instance.DecreaseLive();
		// With unlimited lives a lost life is not taken, so the count stays at 5, where the other
		// tests' same call leaves 4.
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
	}

	/// <summary>
	/// Only a string value fulllives under userdata.custom grants lives: another word, a number,
	/// the key at the top level or a bare word all leave lives untouched.
	/// </summary>
	[Theory]
	[InlineData("{\"userdata\":{\"custom\":\"coins\"}}")]
	[InlineData("{\"userdata\":{\"custom\":5}}")]
	[InlineData("{\"custom\":\"fulllives\"}")]
	[InlineData("fulllives")]
	public void Any_other_or_malformed_push_grants_nothing(string payload)
	{
		Pushwoosh.Instance.Deliver(payload);

		Assert.False(PlayerPrefs.HasKey("GivenLives"));
		Assert.False(gameConfigs.mee.GotUnlimitedLives);
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
	}

	[Fact]
	public void Local_notification_schedules_lives_full_then_five_reminders()
	{
		BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Static;
		// Both texts are private statics read by reflection, so the asserts follow whatever the
		// class holds.
		string livesFull = (string)typeof(PushNotificator).GetField("localNotifText", hidden).GetValue(null);
		string[] reminders = (string[])typeof(PushNotificator).GetField("localNotifList", hidden).GetValue(null);

		PushNotificator.ShowLocalNotification(1800);

		Assert.Equal(6, local.Scheduled.Count);
		Assert.Equal(livesFull, local.Scheduled[0].text);
		Assert.Equal(1800, local.Scheduled[0].seconds);
		for (int i = 1; i <= 5; i++)
		{
			// Reminder i is due i * 3 days out: 259200 seconds for the first, 1296000 for the
			// fifth.
			Assert.Equal(i * 3 * 24 * 60 * 60, local.Scheduled[i].seconds);
			Assert.Contains(local.Scheduled[i].text, reminders);
		}
		Assert.Empty(local.Cleared);
	}
}
