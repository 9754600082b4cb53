// Part of a plain stand-in for the missing match-3 board engine (not a rebuilt engine); README says what the host gives it.
/// <summary>
/// Shortcuts to the board's GameManager and WinningConditions, set in GameManager.Awake.
/// </summary>
public static class JMFUtils
{
	public static GameManager gm;
	public static WinningConditions wc;
	public static bool isPooling = false;
}
