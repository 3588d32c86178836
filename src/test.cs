/*
 * Halves the playback speed of every state on the assigned Animation, logging each state.
 */
using UnityEngine;

public class test : MonoBehaviour {

	public Animation anim;

	public AnimationState states;
	// Use this for initialization
	void Start () {
		foreach(AnimationState state in anim){
			Debug.Log(state.ToString());
			state.speed = 0.5f;
		}
	}
	
}
