/*
 * Controls insect spawning. Spawn points start stopped; the generate flag turns them on; the
 * stopGenerate flag clears the insects and turns the points off. A once-per-second coroutine keeps
 * the count of tagged insects within a band. Other scripts drive this by setting the two flags,
 * and each flag is cleared after one use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class game : MonoBehaviour {

	public List<SpawnPointScript> spawn;
	bool gohome;
	public bool generate;
	public bool stopGenerate;
	public bool selfi;
	public int max = 20;
	/// <summary>
	/// Starts true, so the coroutine cannot resume spawning before generate first turns the points
	/// on.
	/// </summary>
	bool isSpawning = true;
	// Use this for initialization
	void Start () {
        foreach (SpawnPointScript point in spawn)
        {
            point.Stop();
            point.enabled = false;
        }
		StartCoroutine(getCockRoshNumbers());
	}
	
	// Update is called once per frame
	void Update () {
        if (generate)
        {
            foreach (SpawnPointScript point in spawn)
            {
                point.enabled = true;
                point.Continue();
            }
            generate = false;
        }
        if (stopGenerate)
        {
            GameObject[] robots = GameObject.FindGameObjectsWithTag("bot");
            foreach (GameObject robot in robots)
            {
                if (robot.GetComponent<CockRoshScript>() != null)
                {
                    // selfi chooses between killing each insect and sending it home.
                    if (selfi)
                    {

                        robot.GetComponent<CockRoshScript>().Die();
                    }
                    else
                    {
                        robot.GetComponent<CockRoshScript>().GoHome();
                    }



                }
            }
            StopSpawning();
            // gohome is private and never cleared, so after a stop the coroutine no longer resumes
            // spawning by itself. Only generate turns the points back on.
            gohome = true;
            foreach (SpawnPointScript point in spawn)
            {
                point.enabled = false;
            }
            stopGenerate = false;
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            GameObject[] robots = GameObject.FindGameObjectsWithTag("bot");
            foreach (GameObject robot in robots)
            {
                robot.GetComponent<CockRoshScript>().GoHome();
            }
            StopSpawning();
            gohome = true;
        }
	}

	void StopSpawning(){
		GameObject[] spawnpoints = GameObject.FindGameObjectsWithTag("spawnpoint");
		foreach(GameObject spawnpoint in spawnpoints){
			spawnpoint.GetComponent<SpawnPointScript>().Stop();
		}
		isSpawning = false;
	}

	void ContinueSpawning(){
		GameObject[] spawnpoints = GameObject.FindGameObjectsWithTag("spawnpoint");
		foreach(GameObject spawnpoint in spawnpoints){
			spawnpoint.GetComponent<SpawnPointScript>().Continue();
		}
		isSpawning = true;
	}

	IEnumerator getCockRoshNumbers(){
		while(true){
			int cockRoshNum = GameObject.FindGameObjectsWithTag("bot").Length;
			if(cockRoshNum > max){
				StopSpawning();	
			}
			
			// This forms a band. With max 20, a count above 20 stops spawning and 14 or fewer
			// resumes it; counts in between leave it unchanged.
			if(cockRoshNum < max-5 && !isSpawning && !gohome){
				print("spawn");
				ContinueSpawning();
			}
			yield return new WaitForSeconds(1);
		}
	}
}
