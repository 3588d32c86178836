/*
 * Pairs each object in obj with the AnimationSc at the same index. When a sequence finishes, the
 * stop flag decides what happens: either its object is hidden, or it is moved to a random spot
 * scaled by the camera's distance to Marker and its sequence is reset to index 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimationCharacterCont : MonoBehaviour 
{
	public AnimalType animalType;

	public List<AnimationSc> animationCharacterList;

	public List<Transform> onAirPositions;

	public List<GameObject> obj;

	public GameObject Marker;

	public float dist;

	public bool stop;

    void Start()
    {

        for (int j = 0; j < obj.Count; j++)
        {

            // i is simply j, so obj[j] pairs with animationCharacterList[j], and the list needs at
            // least as many entries as obj.
            for (int i = j, k = 0; k < animationCharacterList[i].actionList.Count; k++)
            {
                if (animationCharacterList[i].actionList[k].type == ActionTypes.translate)
                {
                    animationCharacterList[i].actionList[k].objects_1[0] = obj[j];
                }
                if (animationCharacterList[i].actionList[k].type == ActionTypes.animation)
                {
                    animationCharacterList[i].actionList[k].Obj = obj[j];
                }
            }
        }
    }

    public void OnGUI()
    {
    }

	void Update()
	{
	    
		for (int i = 0; i < animationCharacterList.Count; i++) 
		{
			if (animationCharacterList[i].finishAllAnimation) 
			{
                if (stop)
                {
                    obj[i].SetActive(false);
                }
                else
                {
                    obj[i].SetActive(true);
                    // The reset happens inside newAnim after a yield, so until the coroutine
                    // resumes the sequence still reads as finished.
                    StartCoroutine(newAnim(Random.Range(0, 5), i));
                }
			}
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
        }
	}



    IEnumerator newAnim(float wait, int index)
    {
        yield return new WaitForSeconds(0);

        dist = Vector3.Distance(Camera.main.transform.position, Marker.transform.position);

        if (animalType == AnimalType.scarabe)
        {
            // dist both scales and shifts each random range; with dist 2, x falls between -2 and
            // 6.
            obj[index].transform.localPosition = new Vector3(Random.Range(-2f, 2f) * dist + dist, Random.Range(0.1f, 0.5f) * dist + dist, Random.Range(-1.5f, 1.5f) * dist + dist);
        }
        else if (animalType == AnimalType.snake)
        {
            obj[index].transform.localPosition = new Vector3(Random.Range(-2f, 2f) * dist + dist, obj[index].transform.position.y, Random.Range(-1.5f, 1.5f) * dist + dist);
        }
		animationCharacterList [index].enabled = false;
        // Halts the other coroutines on this component, such as pending resets for other indices.
        StopAllCoroutines();
        // Index and the finished flag are reset while the AnimationSc is disabled, so the next
        // Update no longer treats it as finished.
        animationCharacterList[index].Index = 0;
        animationCharacterList[index].finishAllAnimation = false;
        animationCharacterList[index].enabled = true;
       

    }
	
}
