// Part of the plain stand-in for the missing match-3 board engine, not a rebuilt engine (see README).
/// <summary>
/// Shortcuts to the board's GameManager and WinningConditions, set in GameManager.Awake.
/// </summary>
public static class JMFUtils
{
	public static GameManager gm;
	public static WinningConditions wc;
	public static bool isPooling = false;
}
