/*
 * Spawns creatures on demand: setting generate makes Update start a coroutine that adds one prefab
 * copy every interval seconds until num reaches max. Each copy is placed on a flattened ring of
 * the radius that Start chose for the animal type. A matching entrance object is spawned at the
 * same point, and both are parented to this object's grandparent. The creature's EscalatorAI gets
 * the entrance's name and a side flag, and the creature is added to spidersList.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class EscalatorGenerator : MonoBehaviour {
	
	public GameObject prefab;	
	public TypesOfAnimals animalType;
	public Texture[] normTexture;	
	public GameObject entrance;
	
	public float radius = 5;
	public int max;
	
	public int num;
	
	public float interval=1;
	public float ratio = .2f;
	public List<GameObject> spidersList;
	public bool generate;
	private float rand;
	
	
	    
	private GameObject instance;
	public bool selfi;
	// Use this for initialization
	void Start () {						
		// Spiders use radius 2 when selfi is set and 25 otherwise, and every other type uses 40.
		if(animalType == TypesOfAnimals.Spiders){
			if(selfi){
				radius=2;
			}
			else{			
				radius=25;	
			}		
		}
		else{
			radius=40;	
		}
	}
	
	IEnumerator Starth () {
		// num is never reset here, so a later generate only spawns whatever is left up to max.
		while(max>num){
		
			num++;
			float phi = Random.value * Mathf.PI * 2;
			// The z term is squashed by 0.1, so points lie on a thin ellipse. For example, phi =
			// π/2 gives (1,0,0), which is (25,0,0) at radius 25.
			Vector3 pos = new Vector3(Mathf.Sin(phi),0,Mathf.Cos(phi)*0.1f);
			
			if(animalType == TypesOfAnimals.Spiders){
				instance = Instantiate(prefab, pos * radius, Quaternion.identity) as GameObject;
				if(selfi){
					rand = Random.Range(-0.3f, 0.2f);
				}
				else{			
					rand = Random.Range(-0.2f, 0.5f);	
				}
				instance.transform.parent = gameObject.transform.parent.transform.parent;
				// Each axis is multiplied by 1 + rand, so rand -0.3 gives 70% of the prefab size
				// and 0.5 gives 150%.
				instance.gameObject.transform.localScale = new Vector3(rand*instance.gameObject.transform.localScale.x+instance.gameObject.transform.localScale.x,
				rand*instance.gameObject.transform.localScale.y+instance.gameObject.transform.localScale.y,
				rand*instance.gameObject.transform.localScale.z+instance.gameObject.transform.localScale.z);
				SkinnedMeshRenderer myRenderer = instance.GetComponentInChildren<SkinnedMeshRenderer>();					
				myRenderer.material.mainTexture = normTexture[Random.Range(0, normTexture.Length)];
			}
			else if(animalType == TypesOfAnimals.Rabbits){
				instance = Instantiate(prefab, pos * radius, Quaternion.identity) as GameObject;
				rand=Random.Range(0.8f, 1.5f);
				instance.transform.parent = gameObject.transform.parent.transform.parent;
				rand = Random.Range(-0.1f, 0.2f);
				instance.gameObject.transform.localScale = new Vector3(rand*instance.gameObject.transform.localScale.x+instance.gameObject.transform.localScale.x,
				rand*instance.gameObject.transform.localScale.y+instance.gameObject.transform.localScale.y,
				rand*instance.gameObject.transform.localScale.z+instance.gameObject.transform.localScale.z);
			
			}
			
			GameObject entranced = Instantiate(entrance, pos * radius, Quaternion.identity) as GameObject;
			entranced.transform.parent = gameObject.transform.parent.transform.parent;
			// Appending num makes each entrance name distinct within a run, so EscalatorAI can
			// find its own entrance by name.
			entranced.name = entranced.gameObject.name+num.ToString();
			instance.GetComponent<EscalatorAI>().entranceName = entranced.name;
			
			
			// A ratio strictly between 0 and 1 sets the flag at random with that probability.
			// Otherwise the flag is whether the spawn point lies on the negative-x half.
			if(ratio>0 && ratio<1){				
				instance.GetComponent<EscalatorAI>().SetConfig(Random.value < ratio,entranced.name);
			}
			else{
				instance.GetComponent<EscalatorAI>().SetConfig(pos.x<0,entranced.name);
			}
			spidersList.Add(instance);
			yield return new WaitForSeconds(interval);
		}			
	}
	
	
	
	
	// Update is called once per frame
	void Update () {
		if(generate){
			generate=false;
			// Clearing the flag first means one request starts one coroutine. If it is set again
			// while one is running, a second one runs alongside it and shares num.
			StartCoroutine(Starth());
		}	
	}
}
