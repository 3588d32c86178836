/*
 * Plays short effect clips as one-shots through this object's AudioSource and sets the global
 * listener volume. Awake starts the listener silent, so nothing is heard until MuteAndUnMute(0)
 * raises it. The static IsSoundOn flag is set only by Mute and UnMute, and is read only in the
 * Start log.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour 
{
	public static int IsSoundOn ;
	public static float volume;
	public List<AudioSource> ButtonAndMenu;

	public AudioClip BonbonEffect;
	public AudioClip Button;
	public AudioClip FanSound;
	public AudioClip HandSound;
	public AudioClip PokeSound;
	public AudioClip BoatSound;
	public AudioClip SinkingEmileSound;
	public AudioClip FlyingEmileSound;
	
	
    void Awake()
    {
       AudioListener.volume = 0;
    }

	void Start () 
	{
		Debug.Log("In sound manager,  " + IsSoundOn);
        
	}

	void Update()
	{
	}



	public void MuteAndUnMute(int s)
	{


			// Zero turns sound on at volume 0.2; any other value silences the listener.
			if (s == 0)
			{
				AudioListener.volume = 0.2f;

			}
			else
			{
				AudioListener.volume = 0;


			}
			
	}

	public void PlayPokeSound(){
		audio.PlayOneShot(PokeSound);
	}
	public void PlayFanSound(){
		audio.PlayOneShot(FanSound);
	}
	public void PlayHandSound(){
		audio.PlayOneShot(HandSound);
	}


	public void PlayHitBoatCollectableSound()
	{
		audio.PlayOneShot(BoatSound);
	}

	public void PlayHitSweetSound()
	{
		audio.PlayOneShot(BonbonEffect);
	}
	
	public void PlaySinkingSound()
	{
		audio.PlayOneShot(SinkingEmileSound);
	}
	
	public void PlayFlyingEmileSound()
	{
		audio.PlayOneShot(FlyingEmileSound);
	}


	/// <summary>
	/// Reports the global listener pause flag, not this object's own playback.
	/// </summary>
	public bool AudioListenerPaused()
	{
		if (AudioListener.pause)
		{
			return true;
		}
		return false;
	}

	public static void Mute()
	{
		IsSoundOn = 0;
	}

	public static void UnMute()
	{
		IsSoundOn = 1;
	}
	public void ButtonEffect()
	{
		audio.PlayOneShot(Button);
	}
	
	/// <summary>
	/// Plays the same clip as ButtonEffect.
	/// </summary>
	public void MenuEffect()
	{
		audio.PlayOneShot(Button);
	}
	
	
	public void instant(AudioSource sound){
		Instantiate(sound);
		
		
	}
	
}
