/// <summary>
/// Shortcuts to the board's GameManager and WinningConditions, set in GameManager.Awake.
/// </summary>
public static class JMFUtils
{
	public static GameManager gm;
	public static WinningConditions wc;
	public static bool isPooling = false;
}
