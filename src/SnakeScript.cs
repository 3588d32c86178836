/*
 * Walks the snake forward at 5 units per second until distance runs out, and sets behaviour, which
 * SnakeSound reacts to. On arrival it holds a raised idle and strikes when its head is clicked.
 * Leave either slithers on for 40 more units or turns in place, and the snake is deactivated once
 * die is set and no turn is playing. Keys A, B and C trigger a strike, a leave and a re-placement.
 */
using UnityEngine;

public class SnakeScript : MonoBehaviour {
	
	float distance;
	bool once=false;
	
	bool die = false;
	public animalBehaviour behaviour;
	bool arrived = false;
	SnakeHead head;	
	bool turn=false;
	
	// Use this for initialization
	void Start () {		
		head = GetComponentInChildren<SnakeHead>();		
		
		// PlaceSnake runs next and sets distance to 30, which is the value that takes effect.
		distance = 40;
		PlaceSnake();
	}
	
	// Update is called once per frame
	void Update () {	
		if(distance>0){			
			transform.Translate(Vector3.forward*5 * Time.deltaTime);				
			// At 5 units per second, 30 units takes about 6 seconds.
			distance-=5*Time.deltaTime;
			behaviour = animalBehaviour.walk;
		}
		else if (distance<=0){		
			// once makes the arrival crossfade and the stop behaviour happen a single time per
			// placement, and PlaceSnake resets it.
			if(!once && !turn){
				arrived=true;
				transform.GetChild(0).animation.CrossFade("snake_raised idle");
				behaviour = animalBehaviour.stop;
				once=true;
			}
			if(!transform.GetChild(0).animation.isPlaying && !turn){
				transform.GetChild(0).animation.CrossFade("snake_raised idle");
			}		
			
			if(head.Attack){	
				// Clearing the head's flag makes one click produce one strike.
				head.Attack=false;
				if(!die){
					Attack();				
				}
			}
			if(turn && !transform.GetChild(0).animation.isPlaying){
				turn=false;		
				
			}	
			
			// Deactivation waits until any turn animation has finished.
			if(die && !turn){
				print("aiwan");
				gameObject.SetActive(false);
			}
			
		}	
		
		if(Input.GetKeyDown(KeyCode.A)){
			transform.GetChild(0).animation.CrossFade("snake_Strike");
		}	
		if(Input.GetKeyDown(KeyCode.B)){
			
			transform.GetChild(0).animation.CrossFade("snake_slither");
			distance=40;	
			die=true;
		}
		if(Input.GetKeyDown(KeyCode.C)){
			
			PlaceSnake();	
			
		}
		
	}
	
	public void Attack(){
		transform.GetChild(0).animation.CrossFade("snake_Strike");
		behaviour = animalBehaviour.fight;
	}	
	
	public void Leave(){
		// An arrived snake slithers 40 more units before the die check hides it. One still
		// approaching turns 180 with distance 0, so it is hidden once the turn clip stops.
		if(arrived){
			transform.GetChild(0).animation.CrossFade("snake_slither");		
			behaviour = animalBehaviour.walk;	
			distance=40;
		}	
		else{
			transform.GetChild(0).animation.CrossFade("snake_turn 180");			
			distance=0;	
			behaviour = animalBehaviour.walk;			
			turn=true;			
		}	
		die=true;
	}
	
	public void PlaceSnake(){
		die=false;	
		int rand = UnityEngine.Random.Range(0,2);		
		float angle = 0;
		// angle is 0, so the snake always starts at (30,0,0). A yaw of 270 faces it along -x,
		// toward the origin.
		transform.position = new Vector3(Mathf.Cos(angle), 0, Mathf.Sin(angle)) * 30;		
    	transform.rotation = Quaternion.Euler( new Vector3(0, -angle * Mathf.Rad2Deg + 270, 0));					
		once=false;	
		
		transform.GetChild(0).animation.CrossFade("snake_raised slither");
		arrived=false;	
		distance = 30;
		turn=false;
	}
}
