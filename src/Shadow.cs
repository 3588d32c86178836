/*
 * Fades a shadow mesh's alpha when the bird's behaviour changes: walking fades it out and stopping
 * fades it to half. Update polls the behaviour, FadeIt sets a target, and UpdateFade steps the
 * alpha toward it.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {

	public GameObject ShadowObj;

	public AnimationListControl bird;
	public animalBehaviour go;
	public Material _material;
	public bool fadeing;
	Color mainColor;
	public float alpha;
	public float startAlpha;
	public MeshRenderer renderer;
	public float FadeSpeed = 4;
	// Use this for initialization
	void Start () {
		go = bird.behaviour;
		renderer = ShadowObj.GetComponentInChildren<MeshRenderer>();
		_material = renderer.material;
		mainColor = _material.color;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateFade();
		if(go != bird.behaviour){
			go = bird.behaviour;
			if(bird.behaviour == animalBehaviour.walk){
				FadeIt(0);
			}
			else if(bird.behaviour == animalBehaviour.stop){
				FadeIt(0.5f);
			}
		}
	}

	void UpdateFade(){
		if (fadeing) {
			if(startAlpha != alpha){
				// Alpha moves FadeSpeed units per second, so with speed 4 going from 0.5 to 0
				// takes 0.125 s. Only alpha changes; RGB stays as read in Start.
				startAlpha = Mathf.MoveTowards(startAlpha, alpha, Time.deltaTime * FadeSpeed);
				_material.color = new Color(mainColor.r, mainColor.g, mainColor.b, startAlpha);
			}
			else{
				fadeing =false;
			}
				
		}
	}
	public void FadeIt(float toAlpha){
		fadeing = true;
		alpha = toAlpha;
	}
}
