/// <summary>
/// Which setting a sound button (FXTracker) switches.
/// </summary>
public enum soundButtonType
{
	sound,
	music
}
