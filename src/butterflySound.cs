/*
 * Watches FlockChild.behaviour and acts only on a change. Walk loops sound at a random volume and
 * stop silences the source.
 */
using UnityEngine;

public class butterflySound : MonoBehaviour {
	public AudioSource source;
	
	public AudioClip sound;
	
	bool play=false;
	/// <summary>
	/// go is not seeded in Start, so it starts at the enum's default. The first frame plays or
	/// stops if the butterfly's behaviour differs from that default.
	/// </summary>
	animalBehaviour go;
	public FlockChild butterFly;
	
	// Use this for initialization
	void Start () {
		source=GetComponent<AudioSource>();
		butterFly = GetComponent<FlockChild>();
	}
	
	// Update is called once per frame
	void Update () {		
		if(go!= butterFly.behaviour){						
			go = butterFly.behaviour;
			
			if(butterFly.behaviour == animalBehaviour.walk){						
				playsound(sound);
			}
			else if(butterFly.behaviour==animalBehaviour.stop){
				mutesound();
			}
		}
	}
	
	void playsound(AudioClip sound){
		// The volume is a random float from 0.1 to 1.
		source.volume = Random.RandomRange(0.1f, 1);
		source.loop = true;
		source.clip = sound;
		source.Play();
	}
	void playOnce(AudioClip sound){
		source.loop=false;
		source.PlayOneShot(sound);
	}
	void mutesound(){
		source.Stop();
	}
}
