using UnityEngine;

/// <summary>
/// Spawns a bird 2 s after start and then every 9 s. Each bird keeps the prefab's position and has
/// no parent.
/// </summary>
public class birdGeneration : MonoBehaviour {
	public GameObject bird;
	
	// Use this for initialization
	void Start () {
		Example();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/*invrepeat will invoke the function after delay of | seconds and is repeated every | seconds*/
	void Example(){
		InvokeRepeating ("LaunchProjectile", 2,9);
	}
	void LaunchProjectile () {		
		Instantiate (bird);
	}
}
