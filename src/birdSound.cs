/*
 * Watches AnimationListControl.behaviour and acts only on a change. Walk loops the fly clip at a
 * random volume and stop silences the source.
 */
using UnityEngine;

public class birdSound : MonoBehaviour {
	
	
	public AudioClip fly;	
	public AudioClip onground;
	animalBehaviour go;
	public AnimationListControl bird;
	// Use this for initialization
	void Start () {
		bird = GetComponent<AnimationListControl>();
		// Seeding go here keeps the initial behaviour from triggering a sound.
		go = bird.behaviour;
		
	}
	
	// Update is called once per frame
	void Update () {		
		if(go!=bird.behaviour){						
			go = bird.behaviour;
			if(bird.behaviour == animalBehaviour.walk){						
				playsound(fly);
			}
			else if(bird.behaviour==animalBehaviour.stop){
				mutesound();
			}
		}
	}
	
	void playsound(AudioClip sound){
		// The float overload gives a volume anywhere from 0.5 to 1.
		audio.volume = Random.Range(0.5f, 1f);
		audio.loop=true;
		audio.clip = sound;
		audio.Play();
	}
	void playOnce(AudioClip sound){
		audio.loop=false;
		audio.PlayOneShot(sound);
	}
	void mutesound(){
		audio.Stop();
	}
}
