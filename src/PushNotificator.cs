/*
 * Hooks into the Pushwoosh singleton's registration and receive events, keeps the device token in
 * PushTag, and turns a remote payload whose custom field is fulllives into saved unlimited lives.
 * It also schedules Android local notifications through the PushNotificationsAndroid component
 * fetched in Start: one lives-full reminder plus five random re-engagement messages spaced three
 * days apart. The static scheduling methods reach that component through a static field that only
 * Start assigns, so an instance must have started before they are called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PushNotificator : MonoBehaviour
{
	public static string PushTag =string.Empty;
    private static PushNotificationsAndroid pushNotificationsAndroid;
    private static int wklyNotificationID;
    private string notificationText = "Pushwoosh is not initialized";
    static string localNotifText = "Lives full - Come back to Diamond Blast Mania..!";
    /// <summary>
    /// Pool for the re-engagement reminders; ShowWeeklyNotification picks one entry at random for
    /// each reminder it schedules.
    /// </summary>
    static string[] localNotifList = new string[]{"Glittering Jewels await you!",
    		"Play your next level on Diamond Blast Mania now!",
    		"Come try the Daily Challenge!",
    		"Unlock the mysteries of the Jewel world!"};
    
	void Start ()
    {
        SingletonBase<Pushwoosh>.Instance.OnRegisteredForPushNotifications += onRegisteredForPushNotifications;

        SingletonBase<Pushwoosh>.Instance.OnFailedToRegisteredForPushNotifications += onFailedToRegisteredForPushNotifications;

        SingletonBase<Pushwoosh>.Instance.OnPushNotificationsReceived += onPushNotificationsReceived;
        pushNotificationsAndroid = GetComponent<PushNotificationsAndroid>();
    }

    void onRegisteredForPushNotifications(string token)
    {
        notificationText = "Received token: \n" + token;
        Debug.Log(notificationText);
		// The token is kept in a static field so other code can read it without a reference to
		// this component.
		PushTag =token;
		if(TargetBoard.obj&&TargetBoard.obj.GetSaved_NotificationStatus())
		{
        }
    }

    void onFailedToRegisteredForPushNotifications(string error)
    {
        notificationText = "Error ocurred while registering to push notifications: \n"+ error;
        Debug.Log(notificationText);
    }

    void onPushNotificationsReceived(string payload)
    {
        Debug.Log (payload);
               
        onPushMessage(payload);
    }

    /// <summary>
    /// on push message is recieved from webserver
    /// </summary>
    /// <param name="myMessage">My message.</param>
    public void onPushMessage(string myMessage )
    {
        try{
			Debug.Log("Tester onPushMessageRecieved="+myMessage);
			// The expected shape is an object holding a userdata object with a string custom
			// field. A null parse result, a missing key, a non-object userdata or a non-string
			// custom all throw and land in the catch below, so a malformed payload only logs.
			Dictionary<string, object> p = Facebook.MiniJSON.Json.Deserialize(myMessage) as Dictionary<string, object>;
			Dictionary<string, object> userData = p["userdata"] as Dictionary<string, object>;
			string eventType = (string)userData["custom"];
			
			Debug.Log("onPushMessageRecieved= "+eventType);

			if(eventType == "fulllives"){
				Debug.Log("Give Unlimited lifes");
				// The grant time is saved under GivenLives as a local date-time string in the
				// current culture's format.
				PlayerPrefs.SetString("GivenLives",System.DateTime.Now.ToString());
				gameConfigs.mee.GotUnlimitedLives=true;
			}
		}catch(Exception){
			Debug.Log("Got Exception in deserializing unlimi");
		}
    }
	/// <summary>
	/// begin the Timmer to Show the Local Notification
	/// </summary>
	/// <param name="seconds">Seconds.</param>
	public static void ShowLocalNotification(int seconds)
	{
		Debug.Log("----ShowLocalNotification::"+seconds);
		// Clearing runs before scheduling so the reminders scheduled below are not removed by it.
		ClearLocalNotifications();
        pushNotificationsAndroid.scheduleLocalNotification(localNotifText,seconds);
        
        ////if user not playing the game regularlly
        for(int i=1;i<6;i++)
        	ShowWeeklyNotification(i*3*24*60*60);
    }

    public static void ClearLocalNotifications()
    {	
		Debug.Log("---- clearLocalNotifications----");
		pushNotificationsAndroid.clearLocalNotifications();
    }
    
    public static void ShowWeeklyNotification(int seconds)
    {
   		// Random.Range with int bounds excludes the upper bound, so rnd is 0 to 3 for the four
   		// messages.
   		int rnd =UnityEngine.Random.Range(0,localNotifList.Length);
		Debug.Log("----wklyNotification rnd::"+rnd);
		// A stored ID is cancelled before the next reminder is scheduled; without the key nothing
		// is cancelled here.
		if(PlayerPrefs.HasKey("wklyNotificationID"))
		{
			wklyNotificationID=PlayerPrefs.GetInt("wklyNotificationID");
			pushNotificationsAndroid.clearLocalNotification(wklyNotificationID);
		}
		wklyNotificationID=pushNotificationsAndroid.scheduleLocalNotification(localNotifList[rnd],seconds);
		PlayerPrefs.GetInt("wklyNotificationID",wklyNotificationID);
		Debug.Log("----wkyNotification sent::"+localNotifList[rnd]+"::seconds::"+seconds+"::notifID::"+wklyNotificationID);
	}
   
}
