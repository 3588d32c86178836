/*
 * Replays an AudioClip repeatedly while the EscalatorAI on the same object reports walk. The
 * repeat interval is scaled by that component's speed. The timer resets when the behaviour is stop
 * or die. Start fetches both components, so Update depends on it having run.
 */
using UnityEngine;

public class SpiderSound : MonoBehaviour
{

    public AudioSource source;

    public AudioClip sound;

    private bool play = false;

    public float time = 0f;
	public float timer = 0f;
	animalBehaviour go;
	public EscalatorAI Spider;

    // Use this for initialization
    void Start()
    {
        

        source = GetComponent<AudioSource>();

        source.clip = sound;

		Spider = GetComponent<EscalatorAI>();

		go = Spider.behaviour; 

    }

    // Update is called once per frame
    void Update()
    {

		go = Spider.behaviour; 

		if (Spider.behaviour == animalBehaviour.walk)
        {

			// For example, at speed 2 one second adds 0.9, so a faster walk reaches time sooner.
			timer += Time.deltaTime*Spider.speed*0.450f;
            if (timer > time)
            {
                
                timer = 0f;

                // Stopping first makes each replay restart the clip from its beginning.
                source.Stop();

                playsound(sound);

            }
            
      }

      else if(go == animalBehaviour.stop || go == animalBehaviour.die )
      {

        timer = 0F;

      }

    }

    void playsound(AudioClip sound)
    {
        source.volume = 0.7F;

        source.Play();

    }

    void mutesound()
    {
       

        source.Stop();

    }

}
