using UnityEngine;

/// <summary>
/// On "Sound Buttons": the pause menu's sound and music buttons (FXTracker) report clicks here,
/// and each click flips that setting.
/// </summary>
public class FXToggle : MonoBehaviour
{
	public void slaveClick(soundButtonType button)
	{
		if (button == soundButtonType.sound) {
			if (SETTINGUTILS.sound)
				PopUpNavigator.obj.SoundOff();
			else
				PopUpNavigator.obj.SoundOn();
		} else {
			if (SETTINGUTILS.music)
				PopUpNavigator.obj.MusicOff();
			else
				PopUpNavigator.obj.MusicOn();
		}
	}
}
