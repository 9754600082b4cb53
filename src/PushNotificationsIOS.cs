using UnityEngine;
using UnityEngine.UI;

#if UNITY_IOS
using NotificationServices = UnityEngine.iOS.NotificationServices;
#endif

public class PushNotificationsIOS : MonoBehaviour
{
}
