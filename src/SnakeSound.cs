/*
 * Reacts only when SnakeScript.behaviour changes: walk plays sound, stop plays hiss, and fight
 * plays hiss once.
 */
using UnityEngine;

public class SnakeSound : MonoBehaviour {
	public AudioSource source;
	public AudioClip sound;
	public AudioClip hiss;
	public AudioClip fightSound;
	
	
	bool play = false;
	
	animalBehaviour go;
	
	public SnakeScript Snake;
	// Use this for initialization
	void Start () {
		source=GetComponent<AudioSource>();
		
		Snake = GetComponent<SnakeScript>();
		// Seeding go from the current value means the starting behaviour does not trigger a sound.
		go = Snake.behaviour;
	}
	
	// Update is called once per frame
	void Update () {		
		if(go!=Snake.behaviour){
			go = Snake.behaviour;
			if(Snake.behaviour == animalBehaviour.walk){						
				playsound(sound);
			}
			else if(Snake.behaviour==animalBehaviour.stop){
				playsound(hiss);
			}
			else if(Snake.behaviour==animalBehaviour.fight){
				playOnce(hiss);
			}
		}
	}
	
	void playsound(AudioClip sound){
		// The loop setting is left as it is, so it keeps whatever playOnce last set.
		source.volume=1;
		source.clip = sound;
		source.Play();
	}
	void playOnce(AudioClip sound){
		// loop is cleared on the shared source, which also stops a clip started by playsound from
		// repeating.
		source.loop=false;
		source.PlayOneShot(sound);
	}
	void mutesound(){
		source.Stop();
	}
}
