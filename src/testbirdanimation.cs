using UnityEngine;

public class testbirdanimation : MonoBehaviour {

	public Animation anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animation>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.X)){
			animation.CrossFadeQueued("sparrow_idle_eat",0.3f,QueueMode.PlayNow);
			animation.CrossFadeQueued("sparrow_idle_01",0.3f,QueueMode.CompleteOthers);

		}
	}
}
