/*
 * Central audio player reached through the static obj: two music sources for background loops and
 * four effect sources, each fed from its own clip array. Awake sets the mute flags from the saved
 * settings before any music starts. Every Play method returns early while its mute flag is set, so
 * the Enable and Disable methods change both the flag and the AudioSource enabled and mute state.
 */
using UnityEngine;
public class RPlayer : MonoBehaviour 
{
	public  AudioSource MUSICSOURCE;
	public  AudioSource MUSICSOURCE2;
	public  AudioSource SOUNDSOURCE;
	public  AudioSource SOURCE3;
	public  AudioSource SOURCE4;
	public  AudioSource SOURCE5;
	
	public bool PlayMusicDefault=true;
	public bool PlayMusicDefault2=false;

	public bool PlayMusicLoop=true;
	public  AudioClip[] soundclips=new AudioClip[0];
	public  AudioClip[] source3clips=new AudioClip[0];
	public  AudioClip[] source4clips=new AudioClip[0];
	public  AudioClip[] source5clips=new AudioClip[0];
	public  AudioClip bg_music_clip;
	public  AudioClip bg_music_clip2;
	public bool ismutemusic;
	public bool ismutesound;
	public static RPlayer obj;
	void Awake()
	{
		obj=this;
		// Each GetSaved call runs before its matching SETTINGUTILS flag is read.
		SETTINGUTILS.GetSaved_MusicStatus();
		ismutemusic= !SETTINGUTILS.music;
		SETTINGUTILS.GetSaved_SoundStatus();
		ismutesound= !SETTINGUTILS.sound;
		if(PlayMusicDefault)
			PlayBgM(PlayMusicLoop);
		if(PlayMusicDefault2)
			PlayBgM2(true);
	}
	
	public void EnableSounds()
	{
		ismutesound=false;
		SOUNDSOURCE.enabled=true;
		SOURCE3.enabled=true;
		SOURCE4.enabled=true;
		SOURCE5.enabled=true;
		SOUNDSOURCE.mute=false;
		SOURCE3.mute=false;
		SOURCE4.mute=false;
		SOURCE5.mute=false;
	}
	public void DisableSounds()
	{
		ismutesound=true;
		SOUNDSOURCE.enabled=false;
		SOURCE3.enabled=false;
		SOURCE4.enabled=false;
		SOURCE5.enabled=false;
		SOUNDSOURCE.mute=true;
		SOURCE3.mute=true;
		SOURCE4.mute=true;
		SOURCE5.mute=true;
	}
	
	
	public void EnableMusic()
	{
		MUSICSOURCE.enabled=true;
		MUSICSOURCE.mute=false;
		ismutemusic=false;
		// ismutemusic is cleared first because PlayBgM returns at once while it is set.
		PlayBgM(true);
		if(PlayMusicDefault2)
		{
			MUSICSOURCE2.enabled=true;
			MUSICSOURCE2.mute=false;
			PlayBgM2(true);
		}	
	}
	public void DisableMusic()
	{
		ismutemusic=true;
		MUSICSOURCE.enabled=false;
		MUSICSOURCE.mute=true;
		if(PlayMusicDefault2)
		{
			MUSICSOURCE2.enabled=false;
			MUSICSOURCE2.mute=true;
		}	
	}


	public void PlayBgM(bool sloop)
	{
		if(ismutemusic)
			return;
		
		MUSICSOURCE.clip=bg_music_clip;
		MUSICSOURCE.loop=sloop;
		MUSICSOURCE.GetComponent<AudioSource>().Play();
	}
	public void PlayBgM2(bool sloop)
	{
		if(ismutemusic)
			return;
		
		MUSICSOURCE2.clip=bg_music_clip2;
		MUSICSOURCE2.loop=sloop;
		MUSICSOURCE2.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// While muted this returns without stopping anything, so it depends on the music having been
	/// left silent by DisableMusic or by Awake skipping playback.
	/// </summary>
	public void StopBgM()
	{
		if(ismutemusic)
			return;
		
		MUSICSOURCE.Stop();
		if(PlayMusicDefault2)
	   		MUSICSOURCE2.Stop();
	}
	
	/// <summary>
	/// Indices past the array are ignored, and a negative index throws. Playback starts immediately
	/// because delay is not used here.
	/// </summary>
	public void PlayClip(int clipindex,ulong delay)
	{
		if(clipindex>=soundclips.Length)
			return;
		if(ismutesound)
			return;
		SOUNDSOURCE.clip=soundclips[clipindex];
		SOUNDSOURCE.Play();
	}
	/// <summary>
	/// Play(ulong) takes the delay in samples at 44.1 kHz, so 1000 is about 23 ms. The Empty
	/// parameter is not used.
	/// </summary>
	public void PlaySource3Clip(int clipindex,ulong delay,string Empty=" no char sound")
	{
		if(clipindex>=source3clips.Length)
			return;
		if(ismutesound)
			return;

		SOURCE3.clip=source3clips[clipindex];
		SOURCE3.Play(delay);
	}
	/// <summary>
	/// Returns without switching clips while SOURCE4 is still playing, so a new effect never cuts
	/// off the current one.
	/// </summary>
	public void PlaySource4Clip(int clipindex,ulong delay)
	{
		if(clipindex>=source4clips.Length)
			return;
		if(ismutesound)
			return;
		if(SOURCE4.isPlaying)
			return;
		SOURCE4.clip=source4clips[clipindex];
		SOURCE4.Play(delay);   
	}
	/// <summary>
	/// An index equal to the array length passes this check but fails the inner one, so it also
	/// plays nothing.
	/// </summary>
	public void PlaySource5Clip(int clipindex,ulong delay)
	{
		if(clipindex>source5clips.Length)
			return;
		if(ismutesound)
			return;
		
		if(clipindex<source5clips.Length)
		{
			SOURCE5.clip=source5clips[clipindex];
			SOURCE5.Play(delay);
		}
	}
	

}
