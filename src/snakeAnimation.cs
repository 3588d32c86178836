/*
 * Runs a snake through a walk-in, idle and leave sequence driven by a state enum. Update acts on
 * the current state each frame, and waitSeconds moves the two transition states on after delay.
 * Clicks while idle play an attack and count down to leaving.
 */
using UnityEngine;
using System.Collections;

public class snakeAnimation : MonoBehaviour {

	public enum SnakeStatues{
		walk ,
		toIdel ,
		idel ,
		toLeave ,
		leave ,
		isOut, 
	}
	public SnakeStatues _snakeStatues ;
	public AnimationClip walk;
	public AnimationClip toIdel;
	public AnimationClip Idel;
	public AnimationClip toLeave;
	public AnimationClip attack;

	public float speed;
	/// <summary>
	/// Only x is changed, so movement keeps the y and z read in Start.
	/// </summary>
	Vector3 newPos;
	bool isIdel;
	public int countToLeave;
	int mycounter;
	public bool myStart;
	public float delay;
	// Use this for initialization
	void Start () {
		mycounter = countToLeave;
		_snakeStatues = SnakeStatues.walk;
		newPos = transform.position;
		animation.clip = walk;
		animation.Play();

	}
	
	// Update is called once per frame
	void Update () {
		if(myStart){
			myStart = false;
			_snakeStatues = SnakeStatues.walk;
		}
		// With countToLeave 3, the third click while idle brings the counter to 0 and the snake
		// starts leaving. The counter then refills for the next round.
		if(mycounter <= 0){
			mycounter = countToLeave;
			_snakeStatues = SnakeStatues.toLeave;
		}
		if(_snakeStatues == SnakeStatues.walk){
			if(transform.position.x <= -4){
				newPos.x += speed * Time.deltaTime;
				transform.position = newPos;
			}
			else{
				_snakeStatues = SnakeStatues.toIdel;
			}
		}
		else if(_snakeStatues == SnakeStatues.toIdel){
			animation.clip = toIdel;
            animation.Play();
			StartCoroutine("waitSeconds");
			BtoIdel = true;
		}
		else if(_snakeStatues == SnakeStatues.idel){
			animation.clip = Idel;
            animation.Play();
			isIdel = true;
		}
		else if(_snakeStatues == SnakeStatues.toLeave){
			print(_snakeStatues);
			animation.clip = toLeave;
            animation.Play();
			StartCoroutine("waitSeconds");
			BtoLeave = true;
		}
		else if(_snakeStatues == SnakeStatues.leave){
			print(_snakeStatues);
			// Walks right until x reaches 10, then stays in isOut, which has no branch here.
			if(transform.position.x < 10){
				newPos.x += speed * Time.deltaTime;
				transform.position = newPos;
			}
			else{
				_snakeStatues = SnakeStatues.isOut;
			}
		}
		
	}
	bool BtoIdel;

	bool BtoLeave;
	void OnMouseDown(){

		if(isIdel ){
			mycounter --;
			animation.clip = attack;
			animation.Play();
		}
	}
	IEnumerator waitSeconds(){
		yield return new WaitForSeconds(delay);
		// Both flags are checked. If both are pending, leave wins because it is applied last.
		if(BtoIdel){
			BtoIdel = false;
			_snakeStatues = SnakeStatues.idel;
		}
		if(BtoLeave){
			BtoLeave = false;
			_snakeStatues = SnakeStatues.leave;
		}
	}
}
