using UnityEngine;

public class childMotion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	void wander(){
		
	}
}
