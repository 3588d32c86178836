/*
 * Opens and closes a set of flowers and scales their grass in or out. Other code sets the open and
 * close flags, and Update consumes each one once. The grow flag then drives the grass every frame.
 * The O and C keys open the flowers with staggered delays or close them all.
 */
using UnityEngine;
using System.Collections;

public class flowerControl : MonoBehaviour {

	public bool close;
	public bool open;
	public GameObject[] flowers;
	public ScaleScript[] GrassOfFlower;
	int index;
	public bool grow;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Close is handled before open, so if both flags are set in the same frame the flowers end
		// up open.
		if(close){
			Close();
			close = false;
		}
		if(open){
			index = 0;
			Open();
			open = false;
		}
		if(grow){
			for (var i = 0; i < GrassOfFlower.Length; i++)
			{
				GrassOfFlower[i].ScaleOut();
			}
		}
		else{
			for (var i = 0; i < GrassOfFlower.Length; i++)
			{
				GrassOfFlower[i].ScaleIn();
			}
		}

		if(Input.GetKeyDown(KeyCode.O)){
			index = 0;
			StartCoroutine(openFlowers());
        
		}
		else if(Input.GetKeyDown(KeyCode.C)){
			foreach(GameObject flower in flowers){
				flower.GetComponent<FlowerScript>().CLose();

			}
		}

		
	}

	public void Close(){
		grow = false;
		foreach(GameObject flower in flowers){
			flower.GetComponent<FlowerScript>().CLose();
		}
	}
	
	public void Open(){
		index = 0;
		foreach(GameObject flower in flowers){
			flower.SetActive(true);
			flower.GetComponent<FlowerScript>().Begin();
		}
		grow = true;
	}

	IEnumerator CloseFlowers(){
		grow = false;
		foreach(GameObject flower in flowers){
			flower.GetComponent<FlowerScript>().CLose();
		}
		yield return new WaitForSeconds(3f);
	}

	IEnumerator openFlowers(){
		foreach(GameObject flower in flowers){
			// Each flower waits its own random 0.2–0.8 s after the previous one, so they appear
			// one by one.
			yield return new WaitForSeconds(Random.Range(0.2f, 0.8f));
			flower.SetActive(true);
			flower.GetComponent<FlowerScript>().Begin();
			
		}
	}
}
