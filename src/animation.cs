using UnityEngine;

public class animation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Example();
	}
	
	/// <summary>
	/// Runs every frame, so the default clip is started again whenever it stops.
	/// </summary>
	void Example(){
		animation.Play ();
	}
}
