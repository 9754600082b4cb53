using UnityEngine;

#if UNITY_IOS
using NotificationServices = UnityEngine.iOS.NotificationServices;
#endif

public class PushNotificationsIOS : MonoBehaviour
{
}
