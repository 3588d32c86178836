/*
 * Steps through two lists of scene objects, showing one at a time. K or Positive() advances the
 * positive list; H or Negative() advances the negative one. Each step first tears down the object
 * last shown, using that object's own list and index, then brings up the next entry. The work done
 * for each object is chosen by its GameObject name. Both indices, the current side and the side
 * last activated persist between calls, so each side resumes where it left off.
 */
using UnityEngine;
using System.Collections.Generic;


public class controllingObjects : MonoBehaviour {

	
	public GameObject[] PostiveObjects;
	public GameObject[] NegativeObjects;
	/// <summary>
	/// Each index points at the object currently or last shown from its list. The side not used on
	/// the first step is primed to -1, so its first increment lands on 0.
	/// </summary>
	int indexOfPos;
	int indexOfNeg;
	bool isFrist;
	public bool currentIsPositive;
	/// <summary>
	/// Side of the most recent activation. The butterfly case reads it to open the landing flowers
	/// only when switching from negative to positive.
	/// </summary>
	public bool preIsPositive;
    public AnimationCharacterCont bird;

    public List<AnimationListControl> birdAnimationListControl;
    public List<AnimationListControl> rabbitAnimationListControl;
	public flowerControl FlowerLanded;
	public AllGrassScript grass;

	void Start () {
		isFrist = true;
		grass = FindObjectOfType<AllGrassScript>();
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.K)){
			// The first press has nothing to tear down, and the positive index stays at 0, so
			// entry 0 is shown. Trace: K shows Pos[0]. H then hides Pos[0], moves the negative
			// index from -1 to 0 and shows Neg[0]. K then hides Neg[0] and shows Pos[1].
			if(isFrist){
				currentIsPositive = true;
				isFrist = false;
				indexOfNeg = -1;
			}
			else{
				if(currentIsPositive){
					CheckAllObjDeactive(PostiveObjects,indexOfPos,true);
				}
				else{
					CheckAllObjDeactive(NegativeObjects,indexOfNeg,false);
				}
				indexOfPos++;
				// Wraps to the start: with three entries, index 2 steps to 3 and resets to 0.
				if(indexOfPos == PostiveObjects.Length){
					indexOfPos = 0;
				}
			}
			CheckAllObjActive(PostiveObjects,indexOfPos,true);
			currentIsPositive = true;
		}
		else if(Input.GetKeyDown(KeyCode.H)){
			if(isFrist){
				currentIsPositive = false;
				isFrist = false;
				indexOfPos = -1;
			}
			else{
				if(!currentIsPositive){
					CheckAllObjDeactive(NegativeObjects,indexOfNeg,false);
				}
				else{
					CheckAllObjDeactive(PostiveObjects,indexOfPos,true);
				}
				indexOfNeg++;
				if(indexOfNeg == NegativeObjects.Length){
					indexOfNeg = 0;
				}
			}
			CheckAllObjActive(NegativeObjects,indexOfNeg,false);
			currentIsPositive = false;
		}

	}
	     
	public void Positive(){
		if(isFrist){
			currentIsPositive = true;
			isFrist = false;
			indexOfNeg = -1;
		}
		else{
			if(currentIsPositive){
				CheckAllObjDeactive(PostiveObjects,indexOfPos,true);
			}
			else{
				CheckAllObjDeactive(NegativeObjects,indexOfNeg,true);
			}
			indexOfPos++;
			if(indexOfPos == PostiveObjects.Length){
				indexOfPos = 0;
			}
		}
		CheckAllObjActive(PostiveObjects,indexOfPos,true);
		currentIsPositive = true;
	}

	public void Negative(){
		if(isFrist){
			currentIsPositive = false;
			isFrist = false;
			indexOfPos = -1;
		}
		else{
			if(!currentIsPositive){
				CheckAllObjDeactive(NegativeObjects,indexOfNeg,false);
			}
			else{
				CheckAllObjDeactive(PostiveObjects,indexOfPos,false);
			}
			indexOfNeg++;
			if(indexOfNeg == NegativeObjects.Length){
				indexOfNeg = 0;
			}
		}
		CheckAllObjActive(NegativeObjects,indexOfNeg,false);
		currentIsPositive = false;
	}

	/// <summary>
	/// Tears down by name. Only the names listed here are handled; an object with any other name
	/// stays active.
	/// </summary>
	void CheckAllObjDeactive(GameObject[] SceneObjects,int index,bool IsPosAction){
        if (SceneObjects[index].name  == "birds")
        {
            // Birds are not hidden. Each bird's object is kept active and flagged to be scared.
            for (int i = 0; i < birdAnimationListControl.Count;i++)
            {
                birdAnimationListControl[i].GetComponentInChildren<AnimationListControl>().obj.SetActive(true);
                birdAnimationListControl[i].GetComponentInChildren<AnimationListControl>().scareit = true;
            }

        }
        else if (SceneObjects[index].name == "CockRosh")
        {
          // Sets a flag only. game reads it on its next Update, sends the insects home or kills
          // them, and stops spawning.
          SceneObjects[index].GetComponentInChildren<game>().stopGenerate = true;
        }
        else if (SceneObjects[index].name == "Butterfly African Monarch - Free Roam")
        {
           SceneObjects[index].GetComponent<LandingButtons>().Destroy();
		   if(FlowerLanded)
		   	FlowerLanded.Close();

        }
        else if (SceneObjects[index].name == "SnakePrefab")
        {
            SceneObjects[index].GetComponentInChildren<SnakeScript>().Leave();
        }
        else if (SceneObjects[index].name == "Spiders")
        {
			// Flags every spawned spider to disappear, then empties the generator's list and count
			// before hiding the group.
			foreach(GameObject bird in SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().spidersList){
				Debug.Log(bird.GetComponent<EscalatorAI>());
				bird.GetComponent<EscalatorAI>().disappear = true;
			}
			SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().num = 0;
			SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().spidersList.Clear();
            SceneObjects[index].SetActive(false);

        }
        else if (SceneObjects[index].name == "flowers")
        {
            SceneObjects[index].GetComponentInChildren<flowerControl>().close = true;
			// A negative step closes the landing flowers; a positive step only stops their wind.
			if(!IsPosAction){
				FlowerLanded.Close();
			}
			else{
				for (var i = 0; i < FlowerLanded.flowers.Length; i++)
				{
					FlowerLanded.flowers[i].GetComponentInChildren<FlowerScript>().stopWind = true;
				}
			}
            
        }
        else if (SceneObjects[index].name == "Fire")
        {
            SceneObjects[index].SetActive(false);
        }
        else if (SceneObjects[index].name == "rabbits")
        {
			foreach(GameObject rabbit in SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().spidersList){
				Debug.Log(rabbit.GetComponent<EscalatorAI>());
				rabbit.GetComponent<EscalatorAI>().scare = true;

			}
			SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().num = 0;
			SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().spidersList.Clear();
            SceneObjects[index].SetActive(false);

        }
		
	}
	
	void CheckAllObjActive(GameObject[] SceneObjects,int index,bool IsPosAction){
	// Brings up an object by name and records the side in preIsPositive. As above, unlisted names
	// get no handling apart from that record.
	if (SceneObjects[index].name == "birds")
		{
            SceneObjects[index].SetActive(true);
            for (int i = 0; i < birdAnimationListControl.Count; i++)
            {
                birdAnimationListControl[i].GetComponentInChildren<AnimationListControl>().obj.gameObject.SetActive(true);
                // Resets each bird's control flags so it runs again: stopAll and finish off,
                // startAgain on.
                birdAnimationListControl[i].GetComponentInChildren<AnimationListControl>().stopAll = false;
                birdAnimationListControl[i].GetComponentInChildren<AnimationListControl>().startAgain = true;
				birdAnimationListControl[i].GetComponentInChildren<AnimationListControl>().finish = false;
                
            }
        
		}
	 
        else if (SceneObjects[index].name == "CockRosh")
        {
            SceneObjects[index].SetActive(true);
            SceneObjects[index].GetComponentInChildren<game>().generate = true;

        }
        else if (SceneObjects[index].name == "Butterfly African Monarch - Free Roam")
        {
			// The landing flowers open only on a positive step that follows a negative activation,
			// or the first one, since preIsPositive starts false.
			if(IsPosAction && !preIsPositive && FlowerLanded != null){
				FlowerLanded.gameObject.SetActive(true);
				FlowerLanded.Open();
			}	
			if(FlowerLanded != null){
				for (var i = 0; i < FlowerLanded.flowers.Length; i++)
				{
					FlowerLanded.flowers[i].GetComponentInChildren<FlowerScript>().stopWind = true;
				}
			}
            SceneObjects[index].GetComponent<LandingButtons>().GenerateBirds();
            SceneObjects[index].SetActive(true);
        } 
        else if (SceneObjects[index].name == "SnakePrefab")
        {
            SceneObjects[index].SetActive(true);
            SceneObjects[index].GetComponentInChildren<SnakeScript>().PlaceSnake();
        }
        else if (SceneObjects[index].name == "Spiders")
        {
            SceneObjects[index].SetActive(true);
			SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().generate = true;

        }
        else if (SceneObjects[index].name == "flowers")
        {
			// Opens the landing flowers and turns their wind back on, the reverse of the butterfly
			// case, which stops it.
			FlowerLanded.gameObject.SetActive(true);
			FlowerLanded.Open();
            for (var i = 0; i < FlowerLanded.flowers.Length; i++)
            {
                FlowerLanded.flowers[i].GetComponentInChildren<FlowerScript>().stopWind = false;

            }
			SceneObjects[index].SetActive(true);
			SceneObjects[index].GetComponentInChildren<flowerControl>().open = true;
        }
        else if (SceneObjects[index].name == "Fire")
        {

            SceneObjects[index].SetActive(true);
        }
		else if (SceneObjects[index].name == "rabbits")
        {
			SceneObjects[index].SetActive(true);
			SceneObjects[index].GetComponentInChildren<EscalatorGenerator>().generate = true;

        }

		// Recorded on every call, including calls for unlisted names.
		preIsPositive = IsPosAction;
	}
}
