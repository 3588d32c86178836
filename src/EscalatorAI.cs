/*
 * Drives a NavMeshAgent spider or rabbit toward a target object found by the name in entranceName,
 * steering it by moving that target around rather than by setting paths directly. Each frame,
 * Update syncs renderer visibility with the shared CustomEventHandeler and advances the alpha
 * fade. It then follows the target, holds still for a click animation, plays out the disappear
 * sequence, or consumes the scare flag. entranceName must be set, through SetConfig or the
 * inspector, before Start runs, because Start already relocates the target. The death coroutines
 * fade the body and shadow, then destroy both the target and the animal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EscalatorAI : MonoBehaviour {

    NavMeshAgent agent = null;
    Animator animator = null;

    public Animation animat;
    public TypesOfAnimals animalType; 
    /// <summary>
    /// Name of this animal's target object. It is looked up with GameObject.Find every frame and
    /// destroyed when the animal dies.
    /// </summary>
    public string entranceName = null;
    bool ridden;

    public GameObject[] entrances;
    public bool disappear = false;

    /// <summary>
    /// True during a click animation. While it is set, Update neither re-targets nor updates walk
    /// state until EndAnimation clears it.
    /// </summary>
    public bool OnClick=false;
    private bool Fade = false;

    public animalBehaviour behaviour;
    public float speed;
    /// <summary>
    /// Rabbits only: set when LaunchProjectile places the target near the centre, and cleared when
    /// it sends the target far out. Clicks and trigger hits check it.
    /// </summary>
    public bool isInCenter;
    

    Vector3 lastPostion;

    //Custom Evnet Handeler Script Trackable
    public CustomEventHandeler customEventHandeler;
    SkinnedMeshRenderer skinnedMeshRenderer;
    /// <summary>
    /// One-shot flag: Update clears it and runs Sacre.
    /// </summary>
    public bool scare;

    //AlphaFading
    public MeshRenderer meshRenderer;
    public Material _material;

    public float FadeSpeed = 1;

    public bool fadeing;
    private Color mainColor;
    public float alpha;

    public float startAlpha = 0;

    public GameObject ShadowObj;
    private Material shadowMat;
    private Color shadowColor;

    /// <summary>
    /// Shader put on the renderer while fully opaque; tempshader keeps the original one for fading.
    /// </summary>
    public Shader shader;
    public Shader tempshader;
    Renderer rend;

    /// <summary>
    /// Set by the death coroutines. It stops the mesh-renderer toggling and keeps Update from
    /// starting dieSpider more than once.
    /// </summary>
    bool die = false;
    public GameObject endrabbit;
    void Awake()
    {
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();   
        // Rotation is applied by hand in Start and Update toward the velocity, so the agent must
        // not rotate the transform itself.
        agent.updateRotation = false;
   }


    void OnEnable()
    {
        // Runs before Start, so the fade target of 1 is set before Start drops alpha to
        // startAlpha.
        FadeIt(1);
    }

    void OnDisable()
    {

    }


    void enableMeshRender()
    {
        // After death, the MeshRenderer is left as it is instead of following tracking.
        if (meshRenderer != null && !die)
        {
            if (customEventHandeler.isRendered)
            {
                this.meshRenderer.enabled = true;
                if (!Fade)
                {
                    // Only the shadow fades here, to half opacity over three seconds. The Fade
                    // flag is shared with EnableSkinnedMesh, so only whichever of the two runs
                    // first starts its fade.
                    iTween.FadeTo(ShadowObj, 0.5f, 3);
                    Fade = true;
                }

            }
            else
            {
                this.meshRenderer.enabled = false;
            }
        }

    }

	// Use this for initialization
	void Start () {
        rend = GetComponentInChildren<Renderer>();
        // Captures the renderer's starting shader so UpdateFade can restore it whenever alpha is
        // below 1.
        tempshader = rend.material.shader;
        customEventHandeler = FindObjectOfType<CustomEventHandeler>();
        skinnedMeshRenderer = this.GetComponentInChildren<SkinnedMeshRenderer>();
         _material = skinnedMeshRenderer.material;
         mainColor = _material.color;
        _material.color = new Color(mainColor.r, mainColor.g, mainColor.b, startAlpha);

        if (ShadowObj != null)
        {
            // ShadowObj is optional; without it, shadowMat stays null and UpdateFade skips the
            // shadow.
            shadowMat = ShadowObj.renderer.material;
            shadowColor = shadowMat.color;
        }

        EnableSkinnedMesh();

        speed = agent.velocity.magnitude;

        if(animalType == TypesOfAnimals.Spiders)
        {
            gameObject.animation["spider_walk"].speed = speed;
        }
        else if (animalType == TypesOfAnimals.Rabbits)
        {
            gameObject.animation["walk"].speed = speed * 0.6f;
        }

        // The 0.1 threshold avoids calling LookRotation on a near-zero velocity.
        if (speed > 0.1 && !disappear)
        {
            Quaternion rotation = Quaternion.LookRotation(agent.velocity);
            transform.rotation = ExpEase.Out(transform.rotation, rotation, -4);
        }

        if (!disappear)
        {
            if (animalType == TypesOfAnimals.Spiders)
            {
                // Spiders get a new target after 2 seconds and then every 5 seconds.
                InvokeRepeating("LaunchProjectile", 2, 5);
            }
            else if (animalType == TypesOfAnimals.Rabbits && !OnClick)
            {
                // Integer Random.Range excludes its upper bound, so the first relocation comes
                // after 5 to 9 seconds and then repeats every 5 or 6 seconds.
                InvokeRepeating("LaunchProjectile", Random.Range(5,10), Random.Range(5,7));
            }

        }
        else
        {
            
        }
        // Also places the target immediately, so the first placement does not wait for the timer.
        LaunchProjectile();
	}

    void EnableSkinnedMesh()
    {
        if (customEventHandeler.isRendered)
        {
            this.skinnedMeshRenderer.enabled = true;
            if (!Fade)
            {
                iTween.FadeTo(gameObject, 1, 3);
                Fade = true;
            }
        }
        else
        {
            this.skinnedMeshRenderer.enabled = false;
        }
    }

	// Update is called once per frame
	void Update () {

        enableMeshRender();
        UpdateFade();
        
        EnableSkinnedMesh();
        if(!scare)
        {
            if (!OnClick)
            {
                if (!disappear)
                {
                    // The agent's actual velocity drives both state and animation; above 0.2
                    // counts as walking.
                    speed = agent.velocity.magnitude;
                    if (speed > 0.2f)
                    {
                        behaviour = animalBehaviour.walk;
                    }
                    else
                    {
                        behaviour = animalBehaviour.stop;
                    }

                    if (animalType == TypesOfAnimals.Spiders)
                {
                    // The spider walk animation plays at the movement speed, so 1.5 units per
                    // second runs it at 1.5x.
                    gameObject.animation["spider_walk"].speed = speed;
                }
                else if (animalType == TypesOfAnimals.Rabbits)
                {
                    if (speed > 0)
                    {
                        animation.CrossFade("walk");
                        gameObject.animation["walk"].speed = speed * 0.6f;
                    }
                    else
                    {
                        animation.CrossFade("idle_01");
                    }
                        
                }

                    // Turning happens only above 0.4, so slow drift near the target does not swing
                    // the model around.
                    if (speed > 0.4)
                    {
                        Quaternion rotation = Quaternion.LookRotation(agent.velocity);
                        transform.rotation = ExpEase.Out(transform.rotation, rotation, -4);
                    }
                    // The target is re-read every frame, so other methods only need to move the
                    // target object to re-route the agent.
                    agent.SetDestination(GameObject.Find(entranceName).transform.position);
                }
                else
                {
                    // Disappearing: aiming at its own position halts the agent in place.
                    agent.SetDestination(gameObject.transform.position);

                    if (animalType == TypesOfAnimals.Spiders)
                {
                    animation["spider_die"].wrapMode = WrapMode.ClampForever;
                    animation.Play("spider_die");
                }
                else if (animalType == TypesOfAnimals.Rabbits)
                {
                    animation.CrossFade("walk");
                    gameObject.animation["walk"].speed = speed * 0.6f;
                    
                }
                    // dieSpider sets die before its first wait, so this starts only once even
                    // though Update keeps reaching this branch.
                    if (!die) StartCoroutine(dieSpider());
                }
            }
        }
        else
        {
            // The flag is cleared here, so each request runs Sacre once.
            scare = false;
            Sacre();
        }
	}

    void scareRabbit()
    {
        OnClick = false;
        // Picks a random ground direction with its z part scaled by 0.05, so the offset lies
        // almost along x. For example, theta = π/3 gives (0.87, 0, 0.025).
        float theta = Random.value * Mathf.PI * 2;
        Vector3 result = new Vector3(Mathf.Sin(theta), 0, Mathf.Cos(theta) * 0.05f);

        if (animalType == TypesOfAnimals.Rabbits)
        {
            agent.speed = 20;

            animation.CrossFade("run_fast");
            gameObject.animation["run_fast"].speed = speed*0.1f;
            // Shifts the existing target 15 to 29 units further in that direction, rather than
            // placing it at an absolute point.
            GameObject.Find(entranceName).transform.position = GameObject.Find(entranceName).transform.position + result * Random.Range(15, 30);
        }
    }
    

    void Sacre()
    {
        if (animalType == TypesOfAnimals.Spiders)
        {
            // CancelInvoke stops the repeating LaunchProjectile, so it cannot re-target the
            // fleeing spider.
            CancelInvoke();
            agent.speed = 10;
           
        }
        else if (animalType == TypesOfAnimals.Rabbits)
        {
            agent.speed = 20;

            animation.CrossFade("run_fast");
            gameObject.animation["run_fast"].speed = speed * 0.1f;
        }

        float theta = Random.value * Mathf.PI * 2;
        Vector3 result = new Vector3(Mathf.Sin(theta), 0, Mathf.Cos(theta) * 0.05f);

        if (animalType == TypesOfAnimals.Spiders)
        {
            // Spiders are sent to an absolute point 5 to 9 units from the origin.
            GameObject.Find(entranceName).transform.position = result * Random.Range(5, 10);
        }
        else if (animalType == TypesOfAnimals.Rabbits && !OnClick)
        {
            // Rabbits run out to x = ±60 on the side they are already on.
            if (gameObject.transform.position.x > 0)
            {
                GameObject.Find(entranceName).transform.position = new Vector3(60, 0, 0);
            }
            else
            {
                GameObject.Find(entranceName).transform.position = new Vector3(-60, 0, 0);
            }
        }
        // Both animal types end through dieRabbit: three seconds of fleeing, a fade of about one
        // second at FadeSpeed 1, and destruction at the five-second mark.
        StartCoroutine(dieRabbit());
    }

    void LaunchProjectile()
    {
        if(animalType == TypesOfAnimals.Spiders)
        {
            // Integer ranges give spiders a speed of 2 to 4 and rabbits 5 or 6.
            agent.speed = Random.Range(2,5);
        }
        else if(animalType == TypesOfAnimals.Rabbits)
        {
            agent.speed = Random.Range(5,7);
        }
        

        float theta = Random.value * Mathf.PI * 2;
        // The 0.1 scale on z keeps spider targets near the x axis; at a distance of 20, z stays
        // within ±2.
        Vector3 result = new Vector3(Mathf.Sin(theta), 0, Mathf.Cos(theta)*0.1f);

        if (animalType == TypesOfAnimals.Spiders)
        {
            GameObject.Find(entranceName).transform.position = result * Random.Range(15, 25);
        }
        else if(animalType == TypesOfAnimals.Rabbits && !OnClick)
        {
            // Rabbits alternate between a point near the centre and one far out, flipping
            // isInCenter whenever a new target is chosen.
            if (!isInCenter)
            {
                isInCenter = true;
                result = new Vector3(Mathf.Sin(theta), 0, Mathf.Cos(theta));
                // A direction around the full circle times -8..8 puts the target anywhere within 8
                // units of the origin.
                GameObject.Find(entranceName).transform.position = result * Random.Range(-8f, 8f);
            }
            else
            {
                isInCenter = false;
                result = new Vector3(Mathf.Sin(theta), 0, Mathf.Cos(theta)*0.05f);
                // Far targets lie 30 to 58 units out and close to the x axis.
                GameObject.Find(entranceName).transform.position = result * Random.Range(30, 59);
            }
        }
        
    }

    public void SetConfig(bool alt, string name)
    {
        // Integer range, so the layer is 3 to 7.
        int i = Random.Range(3, 8);
        entranceName = name;
        gameObject.layer = i;
        if (animalType == TypesOfAnimals.Spiders)
        {
            agent.speed = Random.Range(1, 3);
        }
        else if(animalType == TypesOfAnimals.Rabbits)
        {
            agent.speed = Random.Range(3, 4);
        }

        // Starts moving at once rather than waiting for the first Update.
        agent.SetDestination(GameObject.Find(entranceName).transform.position);
    }

    void OnMouseDown()
    {
        // A rabbit whose target is near the centre flees sideways as soon as it is clicked.
        if(animalType == TypesOfAnimals.Rabbits && isInCenter)
        {
            scareRabbit();
        }
        if (animalType == TypesOfAnimals.Spiders)
        {
            float change = Random.Range(0.0f, 1.0f);
            // 70% of spider clicks go to PlayOnClick, which rolls its own 70% again, so about 49%
            // (0.7 × 0.7) of clicks play an animation. The other 30% dart off at speed 10 or 11.
            if (change > 0.3f)
            {
                PlayOnClick();
            }
            else
            {
                agent.speed = Random.Range(10, 12);

                float theta = Random.value * Mathf.PI * 2;
                Vector3 result = new Vector3(Mathf.Sin(theta), 0, Mathf.Cos(theta));

                if (animalType == TypesOfAnimals.Spiders)
                {
                    // Absolute point 5 to 9 units from the origin, in a random direction.
                    GameObject.Find(entranceName).transform.position = result * Random.Range(5, 10);
                }
                else if (animalType == TypesOfAnimals.Rabbits && !OnClick)
                {
                    if (!isInCenter)
                    {
                        isInCenter = true;
                        GameObject.Find(entranceName).transform.position = result * Random.Range(3, 5);
                    }
                    else
                    {
                        isInCenter = false;

                        GameObject.Find(entranceName).transform.position = result * Random.Range(20, 25);
                    }


                }
            }

            
        } 
    }

    void PlayOnClick() 
    {
        float change = Random.Range(0.0f, 1.0f);
        if (change > 0.3f)
        {
            // OnClick stops Update from re-targeting, and aiming at its own position holds the
            // agent still while the clip plays.
            OnClick = true;

            agent.SetDestination(gameObject.transform.position);

            int i = Random.Range(0, 6);
            switch (i)
            {
                case 0:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        // ClampForever holds the final pose until EndAnimation switches back to
                        // the looping walk. Integer Random.Range(3, 5) makes this pause 3 or 4
                        // seconds.
                        animation["spider_attack1"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_attack1");
                        StartCoroutine(EndAnimation(Random.Range(3, 5)));

                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        // Rabbit clips pause for 4 or 5 seconds.
                        animation["roar"].wrapMode = WrapMode.ClampForever;
                        animation.Play("roar");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }
                    break;
                case 1:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        animation["spider_attack2"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_attack2");
                        StartCoroutine(EndAnimation(2));
                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        animation["idle_01"].wrapMode = WrapMode.ClampForever;
                        animation.Play("idle_01");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }


                    break;
                case 2:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        animation["spider_jump complete"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_jump complete");
                        StartCoroutine(EndAnimation(2));
                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        animation["idle_eat"].wrapMode = WrapMode.ClampForever;
                        animation.Play("idle_eat");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }

                    break;
                case 3:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        animation["spider_dodge"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_dodge");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        animation["stand_pose"].wrapMode = WrapMode.ClampForever;
                        animation.Play("stand_pose");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }



                    break;
                case 4:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        animation["spider_hit"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_hit");
                        StartCoroutine(EndAnimation(2));
                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        animation["idle_eat"].wrapMode = WrapMode.ClampForever;
                        animation.Play("idle_eat");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }
                    break;
                case 5:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        animation["spider_web doing"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_web doing");
                        StartCoroutine(EndAnimation(2));
                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        animation["attack_02"].wrapMode = WrapMode.ClampForever;
                        animation.Play("attack_02");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }
                    break;
                case 6:
                    if (animalType == TypesOfAnimals.Spiders)
                    {
                        animation["spider_die"].wrapMode = WrapMode.ClampForever;
                        animation.Play("spider_die");
                        StartCoroutine(dieSpider());
                    }
                    else if (animalType == TypesOfAnimals.Rabbits)
                    {
                        animation["idle_eat"].wrapMode = WrapMode.ClampForever;
                        animation.Play("idle_eat");
                        StartCoroutine(EndAnimation(Random.Range(4, 6)));
                    }
                    break;

            }
        }
        
    }

    IEnumerator dieSpider()
    {
        // die is set before the first yield, so Update's guard sees it on the very next frame.
        die = true;
        behaviour = animalBehaviour.die;
        FadeIt(0);
        // The shadow drops out in 0.2 seconds, while the body fades at FadeSpeed 1, taking about
        // one second from full alpha.
        iTween.FadeTo(ShadowObj, 0, 0.2f);
        yield return new WaitForSeconds(4f);
        // The target object is removed along with the animal.
        Destroy(GameObject.Find(entranceName));
        Destroy(gameObject);
    }

    IEnumerator dieRabbit()
    {
        die = true;
        // The rabbit keeps moving and stays visible for three seconds before the fade starts.
        yield return new WaitForSeconds(3f);
        FadeIt(0);
        iTween.FadeTo(ShadowObj, 0, 1f);
        yield return new WaitForSeconds(2f);
        Destroy(GameObject.Find(entranceName));
        Destroy(gameObject);
    }

    IEnumerator EndAnimation(float wait)
    {
        yield return new WaitForSeconds(wait);
        // Clearing OnClick lets the next Update restore the destination and walk state.
        OnClick = false;
        if(animalType == TypesOfAnimals.Spiders)
            {
                animation["spider_walk"].wrapMode = WrapMode.Loop;
                animation.Play("spider_walk");
            }
            else if(animalType == TypesOfAnimals.Rabbits)
            {
                animation["walk"].wrapMode = WrapMode.Loop;
                animation.Play("walk");
            }
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Only rabbits react. Touching a collider tagged entrance while isInCenter is set plays a
        // click animation, and in either case the relocation timer restarts with a first delay of
        // 5 to 9 seconds.
        if(other.tag == "entrance")
        {
            if (animalType == TypesOfAnimals.Rabbits)
            {
                if(isInCenter)
                {
                    PlayOnClick();
                }
                CancelInvoke("LaunchProjectile");
                InvokeRepeating("LaunchProjectile", Random.Range(5, 10), Random.Range(5, 10));
            }
        }
    }

    void UpdateFade()
    {
        // Exact equality works because MoveTowards lands exactly on 1. The opaque shader is used
        // only at full alpha, and the original one during any fade.
        if(startAlpha==1)
        {
            rend.material.shader = shader;
        }
        else
        {
            rend.material.shader = tempshader;
        }
        
        if (fadeing)
        {
            if (startAlpha != alpha)
            {

                startAlpha = Mathf.MoveTowards(startAlpha, alpha, Time.deltaTime * FadeSpeed);
                _material.color = new Color(mainColor.r, mainColor.g, mainColor.b, startAlpha);
                if(shadowMat!=null)
                {
                    // The shadow follows the same alpha while keeping its own RGB.
                    shadowMat.color = new Color(shadowColor.r, shadowColor.g, shadowColor.b, startAlpha);
                }

            }
            else
            {
                fadeing = false;
            }
        }
    }

   public void FadeIt(float toAlpha)
    {
        fadeing = true;
        alpha = toAlpha;
    }
}
