/*
 * Begin grows the flower from scale 1 to Scale over six seconds of timer, opens the morpher after
 * one second, and then loops wind1 unless stopWind is set. CLose plays grow1 backwards and runs
 * the timer down CloseSpeed times faster. The object is deactivated once the timer drops below
 * zero.
 */
using UnityEngine;

public class FlowerScript : MonoBehaviour {
	float time;
	public MeshMorpher morpher;
	public int CloseSpeed;
	/// <summary>
	/// This is 1 while growing and -CloseSpeed while closing, and it doubles as the timer's rate.
	/// </summary>
	int direction =1;
	public float Scale=7;
	Vector3 originalScale;
	public bool stopWind;
	// Use this for initialization
	void Start () {
		originalScale = transform.localScale;
		morpher.closeSpeed=CloseSpeed;
	}
	void Awake(){
	}
	
	// Update is called once per frame
	void Update () {
		

		
		if(stopWind){
			animation.Stop("wind1");
		}
		if((time<6 && direction==1)||(direction==-CloseSpeed && time>0)){
			// time/6 maps the timer onto the size. For example, time 3 with Scale 7 gives 4.
			transform.localScale = Vector3.one * Mathf.Lerp(1,Scale,time/6);
			time+=Time.deltaTime*direction;
			// This is true on the frame the timer reaches 6. The growth branch is then skipped, so
			// the wind starts only once.
			if(time>=6){
				if(!stopWind){
					animation.Play("wind1");
				}
				else{
					animation.Stop();
				}
			}					
			if(time>1 && morpher.direction!=1 &&direction==1){				
				morpher.Open();				
			}
			if(time>1){
			}			
		}
		else if(direction==-CloseSpeed && time<0){
			gameObject.SetActive(false);
			
		}
	
	}
	
	public void Begin(){
		direction=1;		
		time=0;
		animation["grow1"].speed = 1;
		animation.Play("grow1");
	}
	public void CLose(){
		animation["grow1"].speed = -CloseSpeed;
		// Starting the reversed clip at its full length makes it play from the end back to the
		// start.
		animation["grow1"].time = animation["grow1"].length;
		animation.Play("grow1");
		direction=-CloseSpeed;
		morpher.Close();
	}
}
