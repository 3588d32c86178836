/*
 * Plays a list of ActionList steps one after another in FixedUpdate. Depending on the type of
 * actionList[Index], a step rotates, moves or recolors its objects, plays a sound, or plays an
 * animation clip. A step ends with nextAction, which resets that step's run flags, stops all of
 * this component's coroutines, and either advances Index or sets finishAllAnimation after the last
 * step. Several helpers are coroutines started again on every fixed step, so nextAction's
 * StopAllCoroutines is what discards the leftover ones. AnimationListControl reads
 * finishAllAnimation as its output, and clearing it starts the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimationSc : MonoBehaviour
{
    /// <summary>
    /// Settings and run state of one step; the fields used depend on type. The per-object lists are
    /// indexed in step with objects_1 and need at least as many entries.
    /// </summary>
    [System.Serializable]
    public class ActionList
    {
        /// <summary>
        /// Translate speed, divided by 100 in MoveObject to give local units per second.
        /// </summary>
        public float speed = 1.0f;
        public float smooth = 5.0f;
        public GameObject Obj;
        public int arraySize;
        public List<GameObject> objects_1 = new List<GameObject>();
        public List<GameObject> objects_2;

        public AudioClip clip;
        public ActionTypes type;
        public float TimeOfEndAction;


        /// <summary>
        /// A rotation step keeps spinning until timeOfAnimation reaches this many seconds.
        /// </summary>
        public float rotationTotalTime;
        public Vector3 DirectionOfRotation;
        /// <summary>
        /// Set by RotateToTarget when an object reaches its target; cleared when the step ends.
        /// </summary>
        public bool finishRotation;
        public List<Vector3> RotateToAngle;
        public float rotationToSpeed;


        /// <summary>
        /// Destination transform for each moved object, compared in local space.
        /// </summary>
        public List<Transform> pointA;
        public List<Transform> pointB;
        public float startTime;
        public float journeyLength;
        public float timeOfTranslate;

        public Transform startMarker;
        public Transform endMarker;

        public bool PlayingSound;
       
        /// <summary>
        /// One flag per moved object; the step ends when all are true, and nextAction clears them
        /// so the step can run again.
        /// </summary>
        public List<bool> finishTranslateList;

        /// <summary>
        /// When true, the object's parent transform is moved and turned instead of the object
        /// itself.
        /// </summary>
        public bool parent;
        
        /// <summary>
        /// For playSound, the step ends after the clip's length instead of at once; for rotation,
        /// it holds back the finishing phase.
        /// </summary>
        public bool waitUntillFinishSound;

        public List<Color> orignalColors;
        public List<Color> onColors;

        public float waitBeforeStartColoring;
        public float durationOfColor;
        /// <summary>
        /// Becomes true once the original colors are restored; nextAction resets it.
        /// </summary>
        public bool BackColor;

        /// <summary>
        /// Degrees per second used by contRotateTo.
        /// </summary>
        public float angularSpeed = 90;
        public Transform rotationPivotTransform;
        public List<float> targetRotationAngle;
        public List<float> currentRotationAngle;
        public float deltaAngle = 0;
        public bool isNegative = false;
        /// <summary>
        /// One flag per object, set when that object reaches targetRotationAngle; every flag must
        /// be true to end a rotation step.
        /// </summary>
        public List<bool> checkall;

        public string animationClipName;
        public float animationFadeTime = 0.03f;
        public float animationSpeed = 1;
        /// <summary>
        /// Keeps the landAnimation coroutines started on later fixed steps from crossfading the
        /// clip again.
        /// </summary>
        public bool animationLoaded = false;
        public float animationTime;
        public float startWaitAnimationTime;

    }
    /// <summary>
    /// Current step; AnimationListControl sets it back to 0 when it restarts the list.
    /// </summary>
    public int Index;
    public GameObject obj;
    private float timer;
    private Quaternion originalRotation;


    private bool getitback;
    bool StartRotate = false;
    private bool collected;

    public Vector3 inf;

    /// <summary>
    /// Time added up by the rotation coroutines; reset to 0 whenever the step changes.
    /// </summary>
    private float timeOfAnimation;
    public float rotationSpeed = 0.5f;
    public float rotationSpeed2 = 5.0f;

    public List<ActionList> actionList;
    private ActionTypes actionTypes;

    private bool playingSound = false;


   

   

    /// <summary>
    /// While true, FixedUpdate does nothing.
    /// </summary>
    public bool finishAllAnimation;
    public bool isIdel;
    /// <summary>
    /// Time.time when the current translate step began; MoveObject measures progress from it.
    /// </summary>
    public float startTime;
    public bool finishTranslate;
    public bool finishedRotate;
    // Use this for initialization
    void Start()
    {
        finishedRotate = true;
       
        startTime = Time.time;
        
        foreach (ActionList act in actionList)
        {
            if (act.type == ActionTypes.translate)
            {
                foreach (GameObject o in act.objects_1)
                {
                    
                }

            }
            else if (act.type == ActionTypes.rotation)
            {
                continue;
            }
            else if (act.type == ActionTypes.colorObject)
            {
                for (int i = 0; i < act.objects_1.Count; i++)
                {
                    
                    // Records each object's starting material color so ColorObject can restore it.
                    act.orignalColors[i] = act.objects_1[i].renderer.material.color;
                }
            }
        }
    }

    void FixedUpdate()
    {
            if (!finishAllAnimation)
            {
             

                // A rotateTo step eases toward RotateToAngle on each fixed step until
                // RotateToTarget sets finishRotation.
                if (actionList[Index].type == ActionTypes.rotateTo)
                {
                    if (actionList[Index].finishRotation == true)
                    {
                        StopAllCoroutines();
                        Debug.Log("finish rotation" + timeOfAnimation);
                        actionList[Index].finishRotation = false;
                        nextAction();
                    }
                    else
                    {
                        StartCoroutine(RotateToTarget(actionList[Index].objects_1));
                    }
                }
                else if (actionList[Index].type == ActionTypes.playSound)
                {
                    if (!actionList[Index].PlayingSound)
                    {
                        StartCoroutine(PlaySound(actionList[Index].clip));
                        // StartCoroutine runs PlaySound up to its first yield at once, so the flag
                        // set here keeps the sound from starting again on later steps.
                        actionList[Index].PlayingSound = true;
                        if (!actionList[Index].waitUntillFinishSound) nextAction();
                    }
                }
                else if (actionList[Index].type == ActionTypes.animation)
                {
                    
                    // Started on every fixed step; the earliest coroutine reaches nextAction
                    // first, and its StopAllCoroutines discards the others.
                    StartCoroutine(landAnimation(actionList[Index].Obj, actionList[Index].animationClipName, actionList[Index].animationTime, actionList[Index].startWaitAnimationTime, actionList[Index].animationFadeTime));

                }
                else if (actionList[Index].type == ActionTypes.rotation)
                {
                    // A rotation has two phases. staticRotation coroutines spin the objects and
                    // add to timeOfAnimation until rotationTotalTime is reached. Then contRotateTo
                    // turns each object toward its target, and the step ends once every checkall
                    // entry is true. An empty checkall ends it at once.
                    if (checkIfFinished(actionList[Index].rotationTotalTime, timeOfAnimation, rotationSpeed) && !actionList[Index].waitUntillFinishSound)
                    {
                        contRotateTo(actionList[Index].objects_1, actionList[Index].DirectionOfRotation);
                        finishedRotate = true;
                        for (int i = 0; i < actionList[Index].checkall.Count; i++)
                        {
                            Debug.Log(finishedRotate);
                            finishedRotate &= actionList[Index].checkall[i];
                        }
                        if (finishedRotate)
                        {
                            nextAction();
                        }
                    }
                    else
                    {
                        // Each coroutine waits 2 seconds before turning, so the spinning starts
                        // about 2 seconds into the step.
                        StartCoroutine(staticRotation(actionList[Index].objects_1, actionList[Index].DirectionOfRotation, actionList[Index].clip, 2.0f));
                    }
                }
                else if (actionList[Index].type == ActionTypes.colorObject)
                {
                    // One coroutine is started per fixed step; the first to call nextAction stops
                    // the rest.
                    StartCoroutine(ColorObject(actionList[Index].durationOfColor, actionList[Index].waitBeforeStartColoring));
                }
                else if (actionList[Index].type == ActionTypes.translate)
                {
                    // An empty finishTranslateList ends the step on the first check.
                    finishTranslate = true;
                    for (int i = 0; i < actionList[Index].finishTranslateList.Count; i++)
                    {
                        finishTranslate &= (actionList[Index].finishTranslateList[i] == true);
                    }
                    if (finishTranslate)
                    {
                        nextAction();
                    }
                    else
                    {
                        MoveObject(actionList[Index].objects_1, startTime);
                    }
                    
                }
            }
    }

    /// <summary>
    /// Each call lerps by rotationToSpeed*deltaTime of the remaining angle. With speed 5 and
    /// deltaTime 0.02, every call closes 10% of the gap. Unity's approximate quaternion equality
    /// then detects arrival.
    /// </summary>
    IEnumerator RotateToTarget(List<GameObject> Objs)
    {
       
        yield return new WaitForSeconds(0.0f);
        timeOfAnimation+= Time.deltaTime *1.0f;
        for (int i = 0; i < Objs.Count; i++)
        {

            Quaternion rotationToTarget = Quaternion.Euler(actionList[Index].RotateToAngle[i].x,actionList[Index].RotateToAngle[i].y,actionList[Index].RotateToAngle[i].z);
            Objs[i].transform.localRotation = Quaternion.Lerp(Objs[i].transform.localRotation, rotationToTarget, actionList[Index].rotationToSpeed * Time.deltaTime);
            if (Objs[i].transform.localRotation == rotationToTarget)
            {

                Debug.Log("fggggggg");
                actionList[Index].finishRotation = true;
            }


        }
    }

    /// <summary>
    /// Each call lerps from the object's current position toward pointB by
    /// (Time.time-StartTime)*speed/100 divided by the remaining distance. With speed 100 and 2
    /// units left after 0.5 seconds, the fraction is 0.25. Vector3.Lerp clamps the fraction, so
    /// once it reaches 1 the object lands exactly on pointB, and the next call marks it finished.
    /// </summary>
    void MoveObject(List<GameObject> Objs, float StartTime)
    {
       
        for (int i = 0; i < Objs.Count; i++)
        {

            if (Vector3.Distance((actionList[Index].parent ? Objs[i].transform.parent : Objs[i].transform).localPosition, actionList[Index].pointB[i].localPosition) > 0.0f)
            {
                if (actionList[Index].parent)
                {
                    actionList[Index].startMarker = Objs[i].transform.parent.transform;
                }
                else
                {
                    actionList[Index].startMarker = Objs[i].transform;
                }
                actionList[Index].journeyLength = Vector3.Distance(actionList[Index].startMarker.localPosition, actionList[Index].pointB[i].localPosition);
                float distCovered = (Time.time - StartTime) * (actionList[Index].speed / 100);
                float fractionOfJourney = distCovered / actionList[Index].journeyLength;
            
                if (actionList[Index].parent)
                {
                    Objs[i].transform.parent.transform.localPosition = Vector3.Lerp(actionList[Index].startMarker.localPosition, actionList[Index].pointB[i].localPosition, fractionOfJourney);
                    Vector3 d = actionList[Index].pointB[i].position;
                    Quaternion temprot = Quaternion.LookRotation(d - Objs[i].transform.parent.transform.position);
                    // The facing target keeps the object's own height, so it turns only about the
                    // vertical, easing 10% per call.
                    Vector3 neu = new Vector3(actionList[Index].pointB[i].position.x, Objs[i].transform.parent.transform.position.y, actionList[Index].pointB[i].position.z) - Objs[i].transform.parent.transform.position;
                    Objs[i].transform.parent.transform.rotation = Quaternion.Lerp(Objs[i].transform.parent.transform.rotation, Quaternion.LookRotation(neu, Vector3.up), 0.1f);
                }
                else
                {
                    Objs[i].transform.localPosition = Vector3.Lerp(actionList[Index].startMarker.localPosition, actionList[Index].pointB[i].localPosition, fractionOfJourney);
                    Vector3 d = actionList[Index].pointB[i].position;
                    Quaternion temprot = Quaternion.LookRotation(d - Objs[i].transform.position);
                    Vector3 neu = new Vector3(actionList[Index].pointB[i].position.x, Objs[i].transform.position.y, actionList[Index].pointB[i].position.z) - Objs[i].transform.position;
                    Objs[i].transform.rotation = Quaternion.Lerp(Objs[i].transform.rotation, Quaternion.LookRotation(neu, Vector3.up), 0.1f);

                    
                }
            }
            else
            {
                actionList[Index].finishTranslateList[i] = true;
            }
        }
        // Plays the step's clip once while the translate runs.
        if (!actionList[Index].PlayingSound && actionList[Index].clip != null)
        {
            StartCoroutine(PlaySound(actionList[Index].clip));
            actionList[Index].PlayingSound = true;
        }
    }

    /// <summary>
    /// After startWait, crossfades the object's legacy Animation to the named clip at
    /// animationSpeed, once per step. After another wait seconds it ends the step.
    /// </summary>
    IEnumerator landAnimation(GameObject obj, string anim, float wait, float startWait, float fadeTime)
    {
        yield return new WaitForSeconds(startWait);
        if (actionList[Index].animationLoaded == false)
        {
            obj.animation.CrossFadeQueued(anim, fadeTime, QueueMode.PlayNow);
            obj.animation[anim].speed = actionList[Index].animationSpeed;
            actionList[Index].animationLoaded = true;
        }

        yield return new WaitForSeconds(wait);
        nextAction();
    }


    /// <summary>
    /// Example: waitBeforeStart 1 and wait 2 turn the colors on at 1 s, restore them at 3 s and end
    /// the step at 5 s.
    /// </summary>
    IEnumerator ColorObject(float wait, float waitBeforeStart)
    {
        Debug.Log(Index+"  "+ actionList[Index].BackColor);
        yield return new WaitForSeconds(waitBeforeStart);
        // Coroutines that resume after another has set BackColor skip applying onColors.
        if (!actionList[Index].BackColor)
        {
            for (int i = 0; i < actionList[Index].objects_1.Count; i++)
            {
                actionList[Index].objects_1[i].renderer.material.color = actionList[Index].onColors[i];
            }
        }
        yield return new WaitForSeconds(wait);
        actionList[Index].BackColor = true;

        if (actionList[Index].BackColor)
        {
            for (int i = 0; i < actionList[Index].objects_1.Count; i++)
            {
                actionList[Index].objects_1[i].renderer.material.color = actionList[Index].orignalColors[i];
            }
        }

        yield return new WaitForSeconds(wait);

        nextAction();
    }

    /// <summary>
    /// When waitUntillFinishSound is set, ends the step after the clip's length.
    /// </summary>
    IEnumerator PlaySound(AudioClip clip)
    {
        SoundManagerClass.PlaySoundOne(clip, 1);
        if (actionList[Index].waitUntillFinishSound)
        {
            yield return new WaitForSeconds(clip.length);
            nextAction();
        }

       actionList[Index].PlayingSound = false;
    } 

    /// <summary>
    /// After time seconds, adds one frame's deltaTime to timeOfAnimation and turns each object by
    /// RotateIn once. Because one coroutine starts per fixed step, the objects turn about once per
    /// step after the delay.
    /// </summary>
    IEnumerator staticRotation(List<GameObject> Objs,Vector3 RotateIn, AudioClip clip, float time)
    {
        yield return new WaitForSeconds(time);
        timeOfAnimation += Time.deltaTime * 1.0f;
        foreach (GameObject item in Objs)
            {
                item.gameObject.transform.Rotate(RotateIn);
            }
        
        if (!actionList[Index].PlayingSound && actionList[Index].clip != null)
        {
            StartCoroutine(PlaySound(actionList[Index].clip));
            actionList[Index].PlayingSound = true;
        }
    }

   

    /// <summary>
    /// Moves each object by angularSpeed*deltaTime degrees about RotateIn, shortening the last move
    /// so it lands on targetRotationAngle. With 90 deg/s, deltaTime 0.02, current 10 and target 45,
    /// the object climbs 1.8 per call. At 44 the move is cut to 1, which reaches 45 and sets
    /// checkall.
    /// </summary>
    void contRotateTo(List<GameObject> Objs, Vector3 RotateIn)
    {
        for (int i = 0; i < Objs.Count; i++)
        {
            actionList[Index].deltaAngle = actionList[Index].angularSpeed * Time.deltaTime;
            // Reads the local y Euler angle, which Unity reports in the range 0 to 360.
            actionList[Index].currentRotationAngle[i] = Objs[i].gameObject.transform.localRotation.eulerAngles.y;
            if (actionList[Index].currentRotationAngle[i] + actionList[Index].deltaAngle - actionList[Index].targetRotationAngle[i] < 0.0f)
            {
                actionList[Index].isNegative = true;

            }

            if (actionList[Index].isNegative)
            {

                if (actionList[Index].currentRotationAngle[i] + actionList[Index].deltaAngle > actionList[Index].targetRotationAngle[i])
                {

                    actionList[Index].deltaAngle = actionList[Index].targetRotationAngle[i] - actionList[Index].currentRotationAngle[i];
                    if (actionList[Index].currentRotationAngle[i] + actionList[Index].deltaAngle== actionList[Index].targetRotationAngle[i])
                    {
                        actionList[Index].checkall[i] = true;
                    }
                    
                }
                else
                {
                    actionList[Index].checkall[i] = false;
                }
            }
            else
            {

                if (actionList[Index].currentRotationAngle[i] + actionList[Index].deltaAngle < actionList[Index].targetRotationAngle[i])
                {
                    actionList[Index].deltaAngle = actionList[Index].targetRotationAngle[i] - actionList[Index].currentRotationAngle[i];
                    if (actionList[Index].currentRotationAngle[i] + actionList[Index].deltaAngle == actionList[Index].targetRotationAngle[i])
                    {
                        actionList[Index].checkall[i] = true;
                    }
                
                }
                else
                {
                    actionList[Index].checkall[i] = false;
                }
            }

            Objs[i].transform.RotateAround(Objs[i].transform.position, RotateIn, actionList[Index].deltaAngle);
        }
    }

   

    bool checkIfFinished(float time,float timeOfAnimation, float animationSpeed)
    {
        if (timeOfAnimation >= time)
        {
            return true;
        }
      
        return false;
    }

    /// <summary>
    /// Resets the finished step's per-run flags so the list can replay. It also stops every
    /// coroutine, including the caller and any pending waits.
    /// </summary>
    void nextAction()
    {
        if (actionList[Index].type == ActionTypes.colorObject)
        {
            actionList[Index].BackColor = false;

        }
        else if (actionList[Index].type == ActionTypes.playSound)
        {
            actionList[Index].PlayingSound = false;

        }
        else if (actionList[Index].type == ActionTypes.animation)
        {
            actionList[Index].animationLoaded = false;

        }
        else if (actionList[Index].type == ActionTypes.translate)
        {
            for (int i = 0; i < actionList[Index].finishTranslateList.Count; i++)
            {
                actionList[Index].finishTranslateList[i] = false;
            }
        }

        StopAllCoroutines();
        if (actionList.Count-1 > Index)
        {
            Index++;
            timeOfAnimation = 0;
            if (actionList[Index].type == ActionTypes.translate)
            {
                // Translate progress is measured from the moment its step starts.
                startTime = Time.time;
            }
            
        }
        else
        {
            // Index stays on the last step; AnimationListControl resets it on restart.
            finishAllAnimation = true;
        }

    }


}
