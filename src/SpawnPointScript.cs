/*
 * Continue starts a coroutine that spawns cockRoach copies at this transform as its children, one
 * every one or two seconds, until Stop is called. Each copy gets an enlarged random scale, a
 * rotating index and the selfi flag. KillAll destroys every child.
 */
using UnityEngine;
using System.Collections;

public class SpawnPointScript : MonoBehaviour {
	
	public GameObject cockRoach;
	public float minInterval; 
	public float maxInterval;
	int index=0;
	bool stop=false;
	float rand;
	public bool isSelfi = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Stop(){
		stop=true;
	}
	
	public void Continue(){
		stop=false;
		// Stopping first keeps a single spawning loop running.
		StopAllCoroutines();
		StartCoroutine(NewHeading());
	}
	
	void OnDrawGizmos(){
		Gizmos.color=Color.red;
		Gizmos.DrawRay(transform.position, transform.forward);
	}
	IEnumerator NewHeading(){
		// stop is checked only after each wait; Continue ends a loop still waiting before it starts another.
		while(!stop){		
			var tempObj = Instantiate(cockRoach, transform.position, transform.rotation) as GameObject;
			if(isSelfi){
				 rand = Random.Range(0.7f, 1f);	
			}
			else{			
				rand = Random.Range(0.9f, 1.2f);	
			}			
			// Each axis is multiplied by 1 + rand, so copies are 1.7 to 2 times the prefab size
			// with isSelfi and 1.9 to 2.2 times without it.
			tempObj.gameObject.transform.localScale = new Vector3(rand*tempObj.gameObject.transform.localScale.x+tempObj.gameObject.transform.localScale.x,
			rand*tempObj.gameObject.transform.localScale.y+tempObj.gameObject.transform.localScale.y,
			rand*tempObj.gameObject.transform.localScale.z+tempObj.gameObject.transform.localScale.z);
						
			tempObj.transform.parent=gameObject.transform;
			tempObj.GetComponent<CockRoshScript>().index = index;			
			if(isSelfi){
				tempObj.GetComponent<CockRoshScript>().selfi=true;
			}
			index++;
			// The index cycles 0, 1, 2, 0, so consecutive copies get different values.
			index=index%3;
			// The int overload excludes 3, so the wait is 1 or 2 seconds.
			yield return new WaitForSeconds(Random.Range(1,3));
		}	
	}
		
	public void KillAll(){
		for(int i = 0;i<transform.childCount;i++){			
			// Destroy takes effect at the end of the frame, so childCount stays fixed during the
			// loop and every child is visited.
			Destroy(transform.GetChild(i).gameObject);
		}		
	}
		
}
