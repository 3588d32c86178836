using UnityEngine;

/// <summary>
/// Plays the jump clip on click, then returns to the default clip once it finishes.
/// </summary>
public class MoveCharacter : MonoBehaviour {
	public AnimationClip jumb;
	AnimationClip idel;
	bool clicked;
	// Use this for initialization
	void Start () {
		// Cache the default clip before OnMouseDown replaces it.
		idel = GetComponent<Animation>().clip;
	}
	
	// Update is called once per frame
	void Update () {
		if(clicked){
			if(!animation.isPlaying){
				print("end");
				GetComponent<Animation>().clip = idel;
				animation.Play();
				clicked=false;
			}			
		}
	}
	void OnMouseDown() {
		GetComponent<Animation>().clip = jumb;		
		animation.Play();
		clicked=true;
	}
}
