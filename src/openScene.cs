using UnityEngine;
using System.Collections;

public class openScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(game());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator game(){ 
		yield return new WaitForSeconds(3);
		Application.LoadLevel("TEST");
	}
}
