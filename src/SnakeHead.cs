using UnityEngine;

public class SnakeHead : MonoBehaviour {
		
	public bool Attack;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A click on the head's collider sets this flag. SnakeScript reads it and clears it.
	/// </summary>
	void OnMouseDown(){
		Attack=true;
	}
	
}
