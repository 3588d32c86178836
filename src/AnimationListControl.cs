/*
 * Drives one animal through a random cycle of AnimationSc clips: the entry clip at index 0, one
 * randomly chosen middle clip, then the last clip as the exit. After the exit the animal is hidden
 * and the cycle starts over. Each Update first handles the flags that jump the cycle (startAgain,
 * scareit, OnClick or the N key). It then moves on whenever the active AnimationSc reports
 * finishAllAnimation. setAll runs once in Start and points the translate and animation actions at
 * the shared animal object; newAnim places that object around a marker, scaled by the camera's
 * distance from it. With stopAll set, the end of the exit clip deactivates an ancestor object
 * instead of restarting.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

/// <summary>
/// Selects the placement ranges in setAll and newAnim; bird and scarabe get no repositioning there.
/// </summary>
public enum AnimalType{
    crocodile,snake,bird,scarabe
}

public class AnimationListControl : MonoBehaviour {
    public AnimalType animalType;
    /// <summary>
    /// Position in animation of the clip now playing; 0 is the entry clip and Count-1 the exit
    /// clip.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// Set from outside and consumed by the next Update, which jumps to the exit clip and sets
    /// stopAll so the cycle ends instead of repeating.
    /// </summary>
    public bool scareit = false;
    /// <summary>
    /// Set by Click; causes the same jump to the exit clip as scareit but leaves stopAll alone, so
    /// the cycle restarts afterwards.
    /// </summary>
    public bool OnClick = false;
    public bool stopAll = false;
    public GameObject obj;
    public List<AnimationSc> animation;
    /// <summary>
    /// finish true means the exit clip has been started; finishSecond true means the middle clip
    /// was chosen, so the next completion leads to the exit clip.
    /// </summary>
    public bool finish;
    public bool finishSecond;
    public bool startAgain;
    public GameObject Marker;
    public animalBehaviour behaviour;
    // Use this for initialization
    void Start () {
        // Setting startAgain makes the first Update reset every clip and begin the cycle.
        finish = true;
        startAgain = true;
        scareit = false;
        // setAll must run before any clip plays so that their actions target obj.
        setAll(this.obj,animation);
        animation[index].finishAllAnimation = true;
	}
	
    void Update()
    {
        // The animal walks during the entry and exit clips and stops during the middle ones; the
        // hide branches below set stop again.
        if (index == 0 || index == animation.Count-1)
        {
            behaviour = animalBehaviour.walk;
        }
        else
        {
            behaviour = animalBehaviour.stop;
        }
        if (startAgain)
        {
            startAgain = false;
            StopAllCoroutines();
            // Every clip is marked finished, rewound to action 0 and disabled, so only the clip
            // enabled below runs.
            for (int i = 0; i < animation.Count; i++)
            {
                animation[i].finishAllAnimation = true;
                animation[i].Index = 0;
                animation[i].enabled = false;
            }
            index = 0;
            // The index parameter of newAnim hides the field, so this call always works on clip 0.
            StartCoroutine(newAnim(Random.Range(0, 5), 0));
            finishSecond = false;
            finish = false;
            animation[index].enabled = true;
            animation[index].finishAllAnimation = false;

        }
        if (scareit)
        {
            scareit = false;
            // Disables every clip except the last, which may be needed as the exit.
            for (int i = 0; i < animation.Count-1; i++)
            {
                animation[i].enabled = false;
            }
            StopAllCoroutines();
            animation[index].finishAllAnimation = true;
            // If the exit clip is already playing it is left to run on.
            if (index != animation.Count - 1)
            {
                index = animation.Count - 1;
                animation[index].enabled = true;
                animation[index].finishAllAnimation = false;
            }
            
            // finishSecond keeps the !finish branch from choosing a middle clip; stopAll makes the
            // end of the exit clip shut down instead of restarting.
            finishSecond = true;
            
            stopAll = true;
        }
        if (Input.GetKeyDown(KeyCode.N) || OnClick)
        {
            OnClick = false;
            StopAllCoroutines();
            animation[index].finishAllAnimation = true;
            index = animation.Count - 1;
            animation[index].enabled = true;
            animation[index].finishAllAnimation = false;
            finishSecond = true;
        }
        if (!finish)
        {
            obj.SetActive(true);
            if (animation[index].finishAllAnimation)
            {
                if (!finishSecond)
                {
                    // The integer overload of Random.Range excludes its maximum, so this picks
                    // from 1 to Count-2. With Count 4 it gives 1 or 2, never the entry or exit
                    // clip.
                    index = Random.Range(1, animation.Count-1);
                    animation[index].enabled = true;
                    animation[index].finishAllAnimation = false;
                    finishSecond = true;
                }
                else
                {
                    // After the middle clip comes the exit clip; finish true passes control to the
                    // branches below.
                    index = animation.Count - 1;
                    animation[index].enabled = true;
                    animation[index].finishAllAnimation = false;
                    finish = true;
                }
            }

        }
        else if (!stopAll)
        {
            // Once the exit clip ends, obj is hidden and startAgain makes the next frame restart
            // at clip 0.
            if (animation[index].finishAllAnimation)
            {
                obj.SetActive(false);
                behaviour = animalBehaviour.stop;
                finish = false;
                startAgain = true;
            }
        }
        else
        {
            if (animation[index].finishAllAnimation)
            {
                obj.SetActive(false);
                behaviour = animalBehaviour.stop;
                finish = true;
                startAgain = false;
                // Deactivates the object two levels up, which also stops this component's Update.
                gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
            }
        }
    }

   


    /// <summary>
    /// For every translate action, the first moved object becomes obj and every animation action
    /// targets obj. The clip named "Animation Bird Up" also gets a random destination in pointB[0].
    /// </summary>
    private void setAll(GameObject obj,List<AnimationSc> anim)
    {
        for (int i = 0; i < anim.Count; i++)
        {
            anim[i].finishAllAnimation = true;
            for (int j = 0; j < anim[i].actionList.Count; j++)
            {
                if (anim[i].actionList[j].type == ActionTypes.translate)
                {
                    anim[i].actionList[j].objects_1[0] = obj;

                    if (anim[i].name == "Animation Bird Up")
                    {
                        // Offsets scale with the camera-to-marker distance. With dist 2, snake x
                        // is r*2+2 for r in [-3,3], so from -4 to 8.
                        float dist = Vector3.Distance(Camera.main.transform.position, Marker.transform.position);
                        if (animalType == AnimalType.snake)
                            anim[i].actionList[j].pointB[0].transform.localPosition = new Vector3(Random.Range(-3.0f, 3.0f) * dist + dist, 0, Random.Range(-3.0f, 3.0f) * dist + dist);
                        else if (animalType == AnimalType.crocodile)
                        {
                            // Even odds of flying off to the left (x factor -5 to -1) or to the
                            // right (2 to 5).
                            if (Random.Range(0.0f, 1.0f) > 0.5f)
                            {
                                anim[i].actionList[j].pointB[0].transform.localPosition = new Vector3(Random.Range(-5.0f, -1.0f) * dist + dist, Random.Range(0.5f, 0.8f) * dist + dist, Random.Range(-2.0f, 2.0f) * dist + dist);
                            }
                            else
                            {
                                anim[i].actionList[j].pointB[0].transform.localPosition = new Vector3(Random.Range(2.0f, 5.0f) * dist + dist, Random.Range(0.5f, 0.8f) * dist + dist, Random.Range(-2.0f, 2.0f) * dist + dist);
                            }
                        }

                    }


                }
                if (anim[i].actionList[j].type == ActionTypes.animation)
                {
                    anim[i].actionList[j].Obj = obj;
                }
            }
        }

    }

    /// <summary>
    /// Places obj at a wide random spot around the marker and rewinds the clip. After 3 seconds it
    /// moves obj to a closer spot and clears the clip's finishAllAnimation.
    /// </summary>
    IEnumerator newAnim(float wait,int index)
    {

        float dist = Vector3.Distance(Camera.main.transform.position, Marker.transform.position);


        if (animalType == AnimalType.crocodile)
        {
            obj.transform.localPosition = new Vector3(Random.Range(-4.0f, 4.0f) * dist + dist,Random.Range(0.1f,0.5f) * dist + dist, Random.Range(-4.0f, 4.0f) * dist + dist);
         
        }
        else if (animalType == AnimalType.snake)
        {
            obj.transform.localPosition = new Vector3(Random.Range(-8.0f, 2.0f) * dist + dist, 0, Random.Range(-1.5f, 1.5f) * dist + dist);
           
        }
        

        StopAllCoroutines();
       
     
        animation[index].Index = 0;
        

        yield return new WaitForSeconds(3.0f);

        dist = Vector3.Distance(Camera.main.transform.position, Marker.transform.position);
        if (animalType == AnimalType.crocodile)
        {

            // The second placement uses narrower ranges; for the crocodile the x factor becomes -2
            // to 2 instead of -4 to 4.
            obj.transform.localPosition = new Vector3(Random.Range(-2.0f, 2.0f) * dist + dist, Random.Range(0.1f, 0.3f) * dist + dist, Random.Range(-1.5f, 1.5f) * dist + dist);
        }
        else if (animalType == AnimalType.snake)
        {
            obj.transform.localPosition = new Vector3(Random.Range(-2.0f, 2.0f) * dist + dist, 0, Random.Range(-1.5f, 1.5f) * dist + dist);
        }

        StopAllCoroutines();
       
       

        animation[index].Index = 0;
        animation[index].finishAllAnimation = false;


    }



    
}
