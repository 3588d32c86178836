/*
 * Registers itself with each VirtualButtonBehaviour under this object. Pressing a button plays the
 * attack clip on the object named Player, and releasing it goes back to the clip Player had at
 * Start.
 */
using UnityEngine;

public class VirtualButtonEventHandeler : MonoBehaviour,IVirtualButtonEventHandler{	
	
	public AnimationClip attack;
	AnimationClip current;
	GameObject myPlayer;
	
	void IVirtualButtonEventHandler.OnButtonPressed (VirtualButtonAbstractBehaviour vb) {
		print("Pressed");
		myPlayer.animation.clip = attack;
		myPlayer.animation.Play();
		
	}
	void IVirtualButtonEventHandler.OnButtonReleased (VirtualButtonAbstractBehaviour vb) {
		print("Released");
		myPlayer.animation.clip = current;
		myPlayer.animation.Play();
	}
	
	// Use this for initialization
	void Start () {
		// This finds only an active object named exactly Player.
		myPlayer = GameObject.Find("Player");
		// The clip is saved before any press, so a release can always restore it.
		current = myPlayer.animation.clip;
		VirtualButtonBehaviour[] vbbs = GetComponentsInChildren<VirtualButtonBehaviour> ();
		for (int i = 0; i < vbbs.Length; ++i) {
			vbbs[i].RegisterEventHandler(this);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
