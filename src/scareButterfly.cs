using UnityEngine;

public class scareButterfly : MonoBehaviour {

	public LandingSpotController _landingSpotController;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown(){	
		_landingSpotController.ScareAll();
	}
}
