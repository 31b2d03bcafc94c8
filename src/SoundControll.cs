/*
 * Plays background music and sound effects on assigned AudioSources, keeps a mute setting in
 * PlayerPrefs under VolumeValue, and controls a wheel sound that goes silent when the left mouse
 * button is released.
 */
using UnityEngine;

public class SoundControll : MonoBehaviour {

	public AudioClip _wheel;
	public AudioClip[] _SoundClip;
	public AudioClip[] _BgMusicClip;
	public AudioSource _bgAudioSource;
	public AudioSource _currentSoundAudioSource;
	public static SoundControll _instances;
	public static class eSfxClipType { public const int generalButton = 0; }
	
	int mvolumeValue;
	int mcurrentBgSoundValue;
	
	public int currentSoundValue{
		get{
			return mcurrentBgSoundValue;
		}	
		// Setting the property starts that background clip at once.
		set{
			mcurrentBgSoundValue=value;
			PlayBgSound(mcurrentBgSoundValue);
		}
	}
	
	public int _volumeValue{
		get{
			return mvolumeValue;
		}
		set{
			mvolumeValue=value;
		}	
	}
	// Use this for initialization
	void Start () {

		
		// GetInt returns 0 for a missing key, so a first run counts as sound on; values other than
		// 0 and 1 leave the listener untouched.
		if(PlayerPrefs.GetInt("VolumeValue")==0){
			AudioListnerPlay();
		}
		if(PlayerPrefs.GetInt("VolumeValue")==1)
		{
		  AudioListnerStop();
		}
		_instances=this;
	}
	
	void Update(){
		if (Input.GetMouseButtonUp (0)) {
			// Only the volume drops; the source keeps playing, and WheelAudioPlay or
			// WheelAudioResume set it back to 1.
			_wheelAudioSource.volume=0;
		}
	}
	
	public void PlaySfx(int pISoValue){
		// Each new effect replaces the clip on this one source, so starting one cuts off any still
		// playing.
		_currentSoundAudioSource.GetComponent<AudioSource>().clip=_SoundClip[pISoValue];
		_currentSoundAudioSource.GetComponent<AudioSource>().Play();
		
	}
	
	public void PlayBgSound(int pIBgMusic){
		_bgAudioSource.GetComponent<AudioSource>().clip=_BgMusicClip[pIBgMusic];
		_bgAudioSource.GetComponent<AudioSource>().Play();
		
	}
	
	public void AudioStop()
	{
			
			// Uses the same encoding as the VolumeValue pref, 1 for off and 0 for on, but touches
			// no audio.
			mvolumeValue=1;
		
	}
	
	public void AudioPlay()
	{				
			mvolumeValue=0;
			
	
	}
  
	public void AudioListnerStop()
	{
		AudioListener.volume =0;
		PlayerPrefs.SetInt("VolumeValue",1);
	}
  
	 public void AudioListnerPlay()
	{
		PlayerPrefs.SetInt("VolumeValue",0);
		AudioListener.volume = 1;
	}

	public AudioSource _wheelAudioSource;
	public void WheelAudioPlay()
	{
		_wheelAudioSource.volume=1;
		_wheelAudioSource.GetComponent<AudioSource>().Play();
	}

	public void WheelAudioPause()
	{
		_wheelAudioSource.GetComponent<AudioSource>().Pause();
	}

	public void WheelAudioResume()
	{
		_wheelAudioSource.volume=1;
		_wheelAudioSource.GetComponent<AudioSource>().Play();
	
	}
}

/// <summary>
/// Indexes into SoundControll._SoundClip: 0 button click, 1 splash, 2 coin, 3 game over.
/// </summary>
public static class eSound_Name
{
	public const int Button_Click_Sf = 0;
	public const int Game_Over_01_Sf = 3;
}
