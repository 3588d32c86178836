/*
 * Plays the creature's audio in response to CockRoshScript.behaviour, polling it every frame and
 * acting only when it changes. Walk may start a looping clip, stop silences the source, and fight
 * plays the fly clip once on top of whatever is already playing.
 */
using UnityEngine;

public class CockroachSound : MonoBehaviour {

    public AudioClip sound;
    public AudioClip fly;
    public AudioClip fightSound;
    bool play;
    animalBehaviour go;
    public CockRoshScript cockrosh;
	// Use this for initialization
    void Start()
    {
        cockrosh = gameObject.GetComponent<CockRoshScript>();
        // Seeding with the current value means the starting behaviour triggers no sound.
        go = cockrosh.behaviour;
    }

	// Update is called once per frame
	void Update () {
        if (go != cockrosh.behaviour)
        {
            go = cockrosh.behaviour;
            if(cockrosh.behaviour == animalBehaviour.walk)
            {
                playsound(sound);
                
            }
            else if(cockrosh.behaviour == animalBehaviour.stop)
            {
                mutesound();

            }
            else if(cockrosh.behaviour == animalBehaviour.fight)
            {
                playOnce(fly);
            }
        }
	}

    void playsound(AudioClip sound)
    {
        // Walking becomes audible only half the time, and then at a random volume between 0 and 1.
        if (Random.Range(0.0f, 1.0f) > 0.5f)
        {
            audio.volume = Random.Range(0.0f, 1.0f);
            audio.loop = true;
            audio.clip = sound;
            audio.Play();
        }
        
    }

    void playOnce(AudioClip sound)
    {
        audio.loop = false;
        audio.PlayOneShot(sound);
    }

    void mutesound()
    {
        audio.Stop();
    }
}
