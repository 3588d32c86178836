/*
 * Hides the object at Start by setting its scale to zero and its material alpha to startAlpha.
 * Each frame while scaling is set, Update moves localScale toward a target at speed units per
 * second. ScaleOut targets the scale recorded at Start, and ScaleIn targets zero.
 */
using UnityEngine;

public class ScaleScript : MonoBehaviour {
	public bool scaling;
	public bool fadeing;
	Transform trans;
	public float scaleBy=1.5f;
	public float speed=1; 
	
	Vector3 mainScale;
	Vector3 scale = new Vector3(1,1,1);
	
	Color mainColor;
	
	public float FadeSpeed = 1;
	
	public float alpha;
	public float startAlpha;
	
	
	
	// Use this for initialization
	void Start () {		
		trans = transform;
		// This has to be read before the scale is zeroed below, or ScaleOut would return to zero.
		mainScale = transform.localScale;
		mainColor = gameObject.renderer.material.color;
		
		gameObject.renderer.material.color= new Color(mainColor.r, mainColor.g, mainColor.b, startAlpha);
		//Hide
		transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		if(scaling){
			if(trans.localScale != scale){
				// MoveTowards lands exactly on the target, so the next frame takes the else branch
				// and clears scaling.
				trans.localScale = Vector3.MoveTowards(trans.localScale, scale,  Time.deltaTime*speed);
			}
			else{
				scaling=false;
			}
		}
		else{
			
			
		}
	}
	public void ScaleIn(){
		scaling=true;
		ScaleTo(Vector3.zero);
	}
	public void ScaleOut(){
		scaling=true;
		ScaleTo(mainScale);		
	}
	void ScaleTo(Vector3 size){
		scaling=true;
		scale = size;
	}
}
