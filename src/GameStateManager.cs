using UnityEngine;

/// <summary>
/// The logged-in player's name and picture.
/// </summary>
public class GameStateManager : MonoBehaviour {
	public static string Username;
	public static Texture UserTexture;
}
