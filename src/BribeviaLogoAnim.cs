using UnityEngine;

/// <summary>
/// The logo animation. isSkipLeelbtn: the game config turned the skip-level buttons on.
/// </summary>
public class BribeviaLogoAnim : MonoBehaviour
{
	public static bool isSkipLeelbtn = false;
}
