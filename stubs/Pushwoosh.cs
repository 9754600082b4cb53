// Stands in for the Pushwoosh push SDK (SingletonBase<Pushwoosh>.Instance and its three events)
// and its PushNotificationsAndroid local-notification component. A plain stand-in: no push
// service; the host raises the events (Register, FailRegistration, Deliver) and the local
// notifications are kept in a list.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SingletonBase<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	/// <summary>The one T, made on a new GameObject kept across scenes when there is none.</summary>
	public static T Instance
	{
		get
		{
			if (instance == null) instance = (T)FindObjectOfType(typeof(T));
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}

public class Pushwoosh : SingletonBase<Pushwoosh>
{
	public event Action<string> OnRegisteredForPushNotifications;
	public event Action<string> OnFailedToRegisteredForPushNotifications;
	public event Action<string> OnPushNotificationsReceived;

	/// <summary>Host hook: registration succeeded with this token.</summary>
	public void Register(string token) { if (OnRegisteredForPushNotifications != null) OnRegisteredForPushNotifications(token); }

	/// <summary>Host hook: registration failed with this error.</summary>
	public void FailRegistration(string error) { if (OnFailedToRegisteredForPushNotifications != null) OnFailedToRegisteredForPushNotifications(error); }

	/// <summary>Host hook: a push arrived with this payload.</summary>
	public void Deliver(string payload) { if (OnPushNotificationsReceived != null) OnPushNotificationsReceived(payload); }
}

public class LocalNotification
{
	public int id;
	public string text;
	public int seconds;
}

public class PushNotificationsAndroid : MonoBehaviour
{
	/// <summary>What is scheduled and not cleared.</summary>
	public List<LocalNotification> Scheduled = new List<LocalNotification>();
	/// <summary>Ids cleared, in order.</summary>
	public List<int> Cleared = new List<int>();
	int nextId;

	public int scheduleLocalNotification(string text, int seconds)
	{
		Scheduled.Add(new LocalNotification { id = ++nextId, text = text, seconds = seconds });
		return nextId;
	}

	public void clearLocalNotification(int id)
	{
		Scheduled.RemoveAll(n => n.id == id);
		Cleared.Add(id);
	}

	/// <summary>Clears every scheduled notification.</summary>
	public void clearLocalNotifications()
	{
		Scheduled.Clear();
	}
}
