using UnityEngine;

/// <summary>
/// The board scene's sound switches and its background-music source (on "GameManagerPanel").
/// </summary>
public class AudioPlayer : MonoBehaviour
{
	public bool enableSoundFX = true;
	public bool enableMusic = true;
	public AudioSource bgmPlayer;
}
