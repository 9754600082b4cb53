/*
 * Declares an empty MonoBehaviour with no members; it adds no behaviour.
 */
using UnityEngine;
using System.Xml.XPath;


public class PushNotificationsWP8 : MonoBehaviour
{
}
