/*
 * Moves this object between preset viewpoints picked with two on-screen buttons, easing its
 * position and rotation toward the selected target every frame.
 */
using UnityEngine;

public class DemoSwitcher : MonoBehaviour {

	public Transform cameraTransform;

	public Transform[] camPosTransfroms; 

	public Transform target;


	public int index;

	public float  speed = 3;

	// Use this for initialization
	void Start () {
		transform.position = camPosTransfroms[0].position;
		transform.rotation = camPosTransfroms[0].rotation;
		target = camPosTransfroms[0];

	}

	void OnGUI(){
		if(GUI.Button(new Rect(10, 10, 100, 30), "Last" )){
			index -- ;
			if(index < 0){
				index = camPosTransfroms.Length -1;
			}
			target = camPosTransfroms[index];
			
		}
		if(GUI.Button(new Rect(Screen.width - 110, 10, 100, 30), "Next")){
			index ++;
			// Modulo wraps past the end: with four viewpoints, index 3 steps to 4 % 4 = 0. Last
			// wraps the other way, to Length - 1.
			index = index % camPosTransfroms.Length;
			target = camPosTransfroms[index];

		}
	}
	// Update is called once per frame
	void Update () {
	// A t of deltaTime * speed closes a fixed share of the remaining gap each frame, about 5% at
	// 60 fps with speed 3.
	transform.position = Vector3.Slerp(transform.position, target.position, Time.deltaTime * speed);
	transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.deltaTime * speed);
	}
}
