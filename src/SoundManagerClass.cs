/*
 * Adds three audio sources to this object, loops a background clip from Start, and exposes one
 * static scene source so any code can play a clip.
 */
using UnityEngine;

public class SoundManagerClass : MonoBehaviour 
{
	public AudioSource Bg_Source;
	/// <summary>
	/// Because it is static, the last instance to run Awake owns it. PlaySoundOne replaces its
	/// clip, so only one scene clip plays at a time.
	/// </summary>
	public static AudioSource Scene_Source;
	public AudioSource Video_Source;

	public AudioClip Bg_Clip;
	// Use this for initialization
	void Awake () 
	{
		Bg_Source = gameObject.AddComponent<AudioSource>();
		Scene_Source = gameObject.AddComponent<AudioSource>();
		Video_Source = gameObject.AddComponent<AudioSource>();
		Bg_Source.loop = true;
	}
	void Start () 
	{
		Bg_Source.clip = Bg_Clip;
		Bg_Source.audio.Play();
	}

	void Update () 
	{
	
	}


	public static void StopSoundOne()
	{
		Scene_Source.Stop();
	}

	//--------------------------------------------------------------Plays Audio Source One------------------------------------------------------
	public static void PlaySoundOne(AudioClip clip,float volume) 
	{
		Scene_Source.volume = volume;
		Scene_Source.clip = clip;
		Scene_Source.Play();
	}
}
