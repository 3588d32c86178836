/*
 * Flies the bird from its spawn point toward the origin at 8 units per second. When its height
 * reaches 1 or lower, it lands and queues eat and idle clips. Idle then starts a coroutine that
 * waits waitforSeconds and randomly picks walk or eat, and each of these queues idle and restarts
 * the coroutine, so the cycle keeps going. Clicks play an interaction while counter stays
 * positive, and the X key sends it flying toward a fixed point.
 */
using System.Collections;
using UnityEngine;

public class birdController : MonoBehaviour
{
	public float waitforSeconds;

	private bool isIdel;

	private float wait;

	private Vector3 newPos;

	private bool move;

	private float speed;

	private bool land;

	private bool tackeoff;

	private QueueMode animationMode;

	/// <summary>
	/// Starting at 2 lets only the first click play the interaction.
	/// </summary>
	private int counter = 2;

	private void Start()
	{
		newPos = transform.position;
		flyAnimation();
	}

	private void Update()
	{
		if (land)
		{
			// land is cleared once height 1 is reached, so this movement stops at the ground.
			transform.position = Vector3.MoveTowards(transform.position, Vector3.zero, 8f * Time.deltaTime);
			if (transform.position.y <= 1f)
			{
				print("landing");
				land = false;
				landAnimation();
			}
		}
		if (tackeoff)
		{
			// Nothing here clears tackeoff, so the bird keeps moving until it reaches this point.
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(-25f, 23f, 3f), 8f * Time.deltaTime);
		}
		if (Input.GetKeyDown(KeyCode.X))
		{
			takeOffAnimation();
			tackeoff = true;
		}
	}

	private void idelAnimation()
	{
		if (move)
		{
			// animationMode has been set to PlayNow by walkAnimation before move can be true.
			animation.CrossFadeQueued("sparrow_idle_01", 0.3f, animationMode);
		}
		move = false;
		isIdel = true;
		animation.CrossFadeQueued("sparrow_idle_01", 0.3f, QueueMode.CompleteOthers);
		// Each call starts another coroutine, which drives the next idle choice.
		StartCoroutine("birdcontroller");
	}

	private void interactAnimation()
	{
		move = false;
		isIdel = false;
		animation.CrossFadeQueued("sparrow_idle_02", 0.3f, QueueMode.PlayNow);
		idelAnimation();
	}

	private void eatAnimation()
	{
		print("eat");
		move = false;
		animation.CrossFadeQueued("sparrow_idle_eat", 0.3f, QueueMode.PlayNow);
		idelAnimation();
	}

	private void walkAnimation()
	{
		animation.CrossFadeQueued("sparrow_walk", 0.3f, QueueMode.PlayNow);
		speed = Random.Range(1, 2);
		move = true;
		animationMode = QueueMode.PlayNow;
		idelAnimation();
	}

	private IEnumerator birdcontroller()
	{
		print("idel");
		if (isIdel)
		{
			wait = waitforSeconds;
			yield return new WaitForSeconds(wait);
			// The int overload gives 1 to 9. Values 1–3 (three of nine) walk and 4–9 eat.
			int anRandom = Random.Range(1, 10);
			// isIdel is checked again because it may have changed during the wait.
			if (isIdel)
			{
				if (anRandom <= 3)
				{
					walkAnimation();
				}
				else if (anRandom > 3 && anRandom < 10)
				{
					eatAnimation();
				}
			}
		}		
	}

	private void OnMouseDown()
	{
		counter--;
		if (counter > 0)
		{
			interactAnimation();
		}
	}

	private IEnumerator fly()
	{
		yield return new WaitForSeconds(2f);
	}

	private void flyAnimation()
	{
		land = true;
		animation.CrossFadeQueued("sparrow_fly", 0.3f, QueueMode.PlayNow);
	}

	private void landAnimation()
	{
		animation.CrossFadeQueued("sparrow_land", 0.3f, QueueMode.PlayNow);
		// These are queued after landing, so eat and then idle follow once it completes.
		animation.CrossFadeQueued("sparrow_idle_eat", 0.3f, QueueMode.CompleteOthers);
		animation.CrossFadeQueued("sparrow_idle_01", 0.3f, QueueMode.CompleteOthers);
		isIdel = true;
		StartCoroutine("birdcontroller");
	}

	private void takeOffAnimation()
	{
		animation.CrossFadeQueued("sparrow_take_off", 0.3f, QueueMode.PlayNow);
		animation.CrossFadeQueued("sparrow_fly", 0.3f, QueueMode.CompleteOthers);
	}
}
