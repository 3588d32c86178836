/*
 * Turns this object's AudioSource on while the CustomEventHandeler found at Start reports
 * isRendered, and off otherwise.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public CustomEventHandeler customEventHandeler;
	
	// Use this for initialization
	void Start () {
	
	customEventHandeler = FindObjectOfType<CustomEventHandeler>();
	}
	
	// Update is called once per frame
	void Update () {		
		// This check reads the reference every frame, so a CustomEventHandeler must exist when
		// Start runs.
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
}
