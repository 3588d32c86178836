/*
 * Turns the object's AudioSource on only while the shared CustomEventHandeler reports isRendered.
 * A click stops the fire's particles and sound, and they restart after a random delay.
 */
using UnityEngine;
using System.Collections;

public class FireScript : MonoBehaviour {

	public CustomEventHandeler customEventHandeler;
	
	// Use this for initialization
	void Start () {
		
	customEventHandeler = FindObjectOfType<CustomEventHandeler>();
	}
	
	// Update is called once per frame
	void Update () {		
		if(customEventHandeler.isRendered){
			if(gameObject.GetComponent<AudioSource>()){
				gameObject.GetComponent<AudioSource>().enabled = true;
			}
		}
		else{ 
			if(gameObject.GetComponent<AudioSource>()){ 			
				gameObject.GetComponent<AudioSource>().enabled = false;
			}
		}
	}
	
	void OnMouseDown() {
		audio.Stop();
		particleSystem.Stop();
		audio.Stop();
		StartCoroutine(startFireAgain());
	}
	
	IEnumerator startFireAgain(){	
  		// The int overload of Random.Range excludes the upper bound, so the delay is 15 to 19
  		// whole seconds.
  		yield return new WaitForSeconds(Random.Range(15,20));
		particleSystem.Play();
        audio.Play();
        // OnMouseDown needs an enabled collider to fire again.
        collider.enabled = true;
	}
}
