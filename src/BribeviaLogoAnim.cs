using UnityEngine;

/// <summary>
/// The logo animation. isSkipLevelBtn: the game config turned the skip-level buttons on.
/// </summary>
public class BribeviaLogoAnim : MonoBehaviour
{
	public static bool isSkipLevelBtn = false;
}
