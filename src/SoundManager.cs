/*
 * Plays the game's sound effects and music through a shared singleton, and each method does
 * nothing unless the soundFX flag is on. The flag comes from the "sound" PlayerPrefs key: Awake
 * writes "soundon" when the key is missing, and Start, which runs after Awake, turns sound on only
 * when the key reads exactly "soundon". Several effects share CollectableAudioSource, so starting
 * one replaces the clip of any effect still playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;
	public AudioSource BGMusicAudioSource,CurrentAudio ,CarRunAudioSource,CollectableAudioSource,VehicleCrossAudioSorce;
	public AudioClip BGMusicSound;
	public AudioClip _BtnClick,CarRunClip,CarCrassSound,MagnetCollectableClip,DoubbleScoreCollectableClip,GetHighScoreClip,VehicleCrossClip,HighwayAmbianceclip;

	public AudioClip[] CoinCollectableClip;
	public AudioClip _CarSmallCrash;

	bool soundFX;

	/// <summary>
	/// Changes the flag for this session only; it does not write the "sound" key, so the next Start
	/// reads the stored value again.
	/// </summary>
	public bool setSoundStatus
	{
		get{return soundFX;}
		set{ soundFX = value; }
	}
	private void Awake()
	{
		// Each new SoundManager overwrites the static instance, so the last one to wake is the one
		// callers reach.
		instance = this;
		instance.enabled = true;
		// When nothing is stored, soundFX is set here too, and Start then sets it again from the
		// key just written.
		if( PlayerPrefs.GetString("sound",string.Empty) == string.Empty )
		{
			soundFX = true;
			PlayerPrefs.SetString("sound", "soundon");
		}
	}
	
	void Start () 
	{
		if( PlayerPrefs.GetString("sound") == "soundon" ){
			setSoundStatus = true;
		}
		else{
			setSoundStatus = false;
		}
    }

	public void BGMusicPlay()
	{
	 if(soundFX){
		}
	}
	public void _BtnClicked()
	{
		 if( soundFX )
		{
			CurrentAudio.clip = _BtnClick;
			CurrentAudio.Play();
		}	
	}
	public void BGMusicPlayStop()
	{
		if(soundFX){
           BGMusicAudioSource.Stop();
		}
	}
	public void _BgHighwayAmbiance()
	{
		if(soundFX){
			
			BGMusicAudioSource.clip = HighwayAmbianceclip;
			// The ambiance plays at 0.4 volume and loops until BGMusicPlayStop stops the same
			// source.
			BGMusicAudioSource.volume = 0.4f;
			BGMusicAudioSource.Play();
			BGMusicAudioSource.GetComponent<AudioSource>().loop = true;
		}
	}

	public void CarRunSoundStop()
	{
		 if(soundFX){
			
			CarRunAudioSource.Stop();
		}
	}

	public void NormalCarRun()
	{
		 if(soundFX){
			CarRunAudioSource.clip = CarRunClip;
			CarRunAudioSource.Play();
			CarRunAudioSource.GetComponent<AudioSource>().loop = true;
			CarRunAudioSource.volume = 1f;
			
		}
	}
	public void PlayerCollisioSound()
	{
		if(soundFX){
		CarRunAudioSource.clip = null;
		CollectableAudioSource.clip = CarCrassSound;
		CollectableAudioSource.Play();
		}
	}

	public void VehicleCrossClipRun()
	{
		if( soundFX ){
			VehicleCrossAudioSorce.clip = VehicleCrossClip;
			VehicleCrossAudioSorce.Play();
			
		}
	}
	public void CollectCoinsPlaySound()
	{
		 if(soundFX){
		// With ints, Random.Range excludes the upper bound, so clipIndex is 0, 1 or 2;
		// CoinCollectableClip needs at least three entries.
		int clipIndex = Random.Range(0,3);
		CollectableAudioSource.clip = CoinCollectableClip[clipIndex];
		CollectableAudioSource.Play();
		
		}
	}

	public void CollecMagnetPowerPlaySound()
	{
		if(soundFX)
		{
			// These effects skip quietly when their clip is unassigned, whereas the button, coin
			// and car clips are used without that check.
			if( MagnetCollectableClip != null )
			{
				CollectableAudioSource.clip = MagnetCollectableClip;
				CollectableAudioSource.Play();
			}
		}
	}

	public void HighScorePlaySound()
	{
		if( soundFX )
		{
			if( GetHighScoreClip != null )
			{
				CollectableAudioSource.clip = GetHighScoreClip;
				CollectableAudioSource.Play();

			}
		}
	}

	public void CollectDoubbleScorePowerSound()
	{
		if(soundFX)
		{
			if( DoubbleScoreCollectableClip != null )
			{
				CollectableAudioSource.clip = DoubbleScoreCollectableClip;
				CollectableAudioSource.Play();
			}
		}
	}

	public void CollectWrechModePowerSound()
	{
		if( soundFX )
		{
			if( DoubbleScoreCollectableClip != null )
			{
				CollectableAudioSource.clip = DoubbleScoreCollectableClip;
				CollectableAudioSource.Play();
			}
		}
	}

	public void _SmallCrass()
	{
		if( soundFX ){
			if( _CarSmallCrash != null )
			{
				
				CollectableAudioSource.clip = _CarSmallCrash;
				CollectableAudioSource.Play();
				
			}
		}
	}
}
