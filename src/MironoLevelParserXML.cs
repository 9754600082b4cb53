using UnityEngine;

/// <summary>
/// The level state shared by the map, the board and the result screens.
/// </summary>
public class MironoLevelParserXML : MonoBehaviour {
	public static int currentLevel;
	public static bool GameIsReadyToplay = true;
	public static bool Dummies_ShowHelp;
}
