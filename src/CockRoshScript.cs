/*
 * Wanders a single creature between random points on the ground plane, fades its material alpha in
 * and out, and hides its renderers whenever the shared CustomEventHandeler reports that tracking
 * is lost. Each frame, Update first syncs renderer visibility and advances any running fade. Then,
 * unless a click animation is playing, it steers toward dest and moves along its local back axis.
 * A click switches behaviour to fight for two seconds, and CockroachSound reacts to that change.
 * Die, or straying more than 30 units from the origin, leads to dieCockrosh, which fades the
 * creature out and destroys it.
 */
using UnityEngine;
using System.Collections;

public class CockRoshScript : MonoBehaviour {


	float speed;
	CharacterController controller;
	float heading;
	Vector3 targetRotation;
    /// <summary>
    /// Read every frame by CockroachSound, which plays or stops a clip only when this value
    /// changes.
    /// </summary>
    public animalBehaviour behaviour;

	bool isMoving = false;
	bool skip;
	float stopTime = 0;
	/// <summary>
	/// True while a click animation plays; Update skips all steering and movement until
	/// EndAnimation clears it.
	/// </summary>
	bool OnClick=false;
	public float directionChangeInterval = 1;
    public float maxHeadingChange = 30;
    GameObject[] spawnPoints;
    Vector3 returnPosition;
    public bool Disappear=false;
    /// <summary>
    /// Shared by both renderer-sync methods, so the iTween fade-in starts only once, from whichever
    /// method first sees isRendered.
    /// </summary>
    private bool Fade = false;
    Vector2[] list ;
    public int index=0;
    public Vector3 dest;
    float spawnPointDistance;

    public CustomEventHandeler customEventHandeler = null;
    public MeshRenderer meshRenderer;
    private SkinnedMeshRenderer skinnedMeshRenderer;

    public Material _material;
    public bool fadeing;
    private Color mainColor;
    public float alpha;

    public float FadeSpeed = 3;
    public float startAlpha=0;
    /// <summary>
    /// Selects the smaller destination box in GeneratePoint.
    /// </summary>
    public bool selfi=false;
    public bool die = false;


    void OnEnable()
    {
        // OnEnable runs before Start, so the target alpha of 1 is already set when Start drops the
        // material to startAlpha. UpdateFade then ramps it up, taking about a third of a second
        // from 0 at FadeSpeed 3.
        FadeIt(1);
    }

    void Awake()
    {

        list = new Vector2[] { new Vector2(0, 10), new Vector2(10,10), new Vector2(10, 0)};

         speed = Random.Range(1f, 2f);
         isMoving = true;
         // With index 0 the roll covers -10 to 20 degrees around the current yaw. For example, yaw
         // 0 and a roll of -5 gives -5, which the next step turns into 355.
         heading = Random.Range(-10-list[index].x, 10+list[index].y) + transform.eulerAngles.y;
         if (heading < 0)
         {
             heading += 360;
         }
         transform.eulerAngles = new Vector3(0, heading, 0);

         spawnPoints = GameObject.FindGameObjectsWithTag("spawnpoint");

    }

	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
        returnPosition = this.transform.position;
        spawnPointDistance = returnPosition.magnitude+5;
        customEventHandeler = FindObjectOfType<CustomEventHandeler>();
        skinnedMeshRenderer = this.GetComponentInChildren<SkinnedMeshRenderer>();
        meshRenderer = this.GetComponentInChildren<MeshRenderer>();
         // Reading .material gives this object its own material instance, so the alpha changes
         // below do not touch other objects using the same asset.
         _material = skinnedMeshRenderer.material;
         mainColor = _material.color;
        // Starts at startAlpha (0 by default), so the creature fades in rather than appearing at
        // full opacity.
        _material.color = new Color(mainColor.r, mainColor.g, mainColor.b, startAlpha);
        EnableSkinnedMesh();
        enableMeshRender();
        GeneratePoint();

	}

    void enableMeshRender()
    {
       // A plain MeshRenderer is optional here. customEventHandeler, however, is read without a
       // check, so one must exist in the scene.
       if(meshRenderer != null)
        {
            if (customEventHandeler.isRendered)
            {
                this.meshRenderer.enabled = true;
                if (!Fade)
                {
                    iTween.FadeTo(gameObject, 1, 3);
                    Fade = true;
                }
                
            }
            else
            {
                this.meshRenderer.enabled = false;
            }
        }
        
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

    IEnumerator resetAngularVelocity()
    {
        yield return new WaitForSeconds(2);
        // Two seconds after any collision, the physics velocities are zeroed so the creature does
        // not keep spinning or sliding from the impact.
        rigidbody.angularVelocity = Vector3.zero;
        rigidbody.velocity = Vector3.zero;
    }

    void OnMouseDown()
    {
        // Setting fight also makes CockroachSound play the fly clip. Each branch hands control
        // back after two seconds through EndAnimation.
        behaviour = animalBehaviour.fight;
        OnClick = true;
        int i = Random.Range(0, 2);
        switch(i)
        {
            case 0:
                // ClampForever holds the last frame until EndAnimation switches back to the
                // looping walk.
                animation["FlapWings"].wrapMode = WrapMode.ClampForever;
                animation.Play("FlapWings");
                StartCoroutine(EndAnimation(2));
                break;
            case 1:
                animation["FlapWings2"].wrapMode = WrapMode.ClampForever;
                animation.Play("FlapWings2");
                StartCoroutine(EndAnimation(2));
                break;
            case 2:
                animation["SmallJump"].wrapMode = WrapMode.ClampForever;
                animation.Play("SmallJump");
                StartCoroutine(EndAnimation(2));
                break;
        }
    }

    IEnumerator EndAnimation(float wait)
    {
        yield return new WaitForSeconds(wait);
        OnClick = false;
        animation["Walk"].wrapMode = WrapMode.Loop;
        animation.Play("Walk");
        behaviour = animalBehaviour.walk;
    }
	// Update is called once per frame
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
    {
        enableMeshRender();
        EnableSkinnedMesh();
        UpdateFade();
        if(!OnClick)
        {
            if (isMoving)
            {
                behaviour = animalBehaviour.walk;
                // Movement uses Vector3.back, so the model's forward faces away from its travel
                // direction. The atan2 of the negated direction gives the yaw that points its back
                // at dest.
                Vector3 vect = dest - transform.position;
                Vector3 vectNorm = vect.normalized;
                float heading = wrapAngle(Mathf.Atan2(-vectNorm.x, -vectNorm.z) * Mathf.Rad2Deg - transform.eulerAngles.y);
                // Turns at most 70 degrees per second toward that yaw. For example, a 90-degree
                // error with deltaTime 0.02 turns only 1.4 degrees this frame.
                transform.eulerAngles += Vector3.up * Mathf.Clamp(heading, -70*Time.deltaTime,70 * Time.deltaTime);
                // Coming within 1 unit counts as arrival, and a new random point is picked.
                if(vect.magnitude<1)
                {
                    GeneratePoint();
                }
                transform.Translate(Vector3.back * speed * Time.deltaTime);

                // Wander points lie within about 16 units of the origin, so this radius is crossed
                // mainly on the way to a GoHome target at x = ±35. Such a target is at least 35
                // units out.
                if (transform.position.magnitude > 30)
                {
                    StartCoroutine(dieCockrosh());
                }
            }
            else
            {
                // While stopped, stopTime counts down, and movement resumes once it reaches zero
                // or below.
                stopTime -= Time.deltaTime;
                if (stopTime <= 0)
                {
                    isMoving = true;
                }
            }
        }
        
	}

    public void GoHome()
    {
        // Heads out on whichever side the creature is already on, at a fixed speed of 4.
        if (transform.position.x >= 0)
        {
            dest = new Vector3(35, 0, Random.Range(-5.5f, 5.5f));
        }
        else
        {
            dest = new Vector3(-35, 0, Random.Range(-5.5f, 5.5f));
        }
        speed = 4;
    }

	float wrapAngle(float angle)
	{
		// Maps any angle into -180..180 (for example, 270 becomes -90), so the clamp in Update
		// turns the short way.
		while (angle > 180)
			angle -= 360;
		while (angle < -180)
			angle += 360;
		return angle;
	}

    void OnCollisionEnter(Collision collision)
    {
        StartCoroutine(resetAngularVelocity());
    }

    public void Die()
    {
        StartCoroutine(dieCockrosh());
    }

    IEnumerator dieCockrosh()
    {
        // FadeIt only sets the target alpha. UpdateFade then drops alpha from 1 to 0 in about a
        // third of a second at FadeSpeed 3, well before the two-second wait ends.
        FadeIt(0f);
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }

    void UpdateFade()
    {
        if (fadeing)
        {
            // MoveTowards returns the target exactly once it is within one step, so this equality
            // check does end the fade.
            if (startAlpha != alpha)
            {
                startAlpha = Mathf.MoveTowards(startAlpha, alpha, Time.deltaTime * FadeSpeed);
                // RGB comes from mainColor, captured in Start; only alpha changes.
                _material.color = new Color(mainColor.r, mainColor.g, mainColor.b, startAlpha);

            }
            else
            {
                fadeing = false;
            }
        }
    }

    public void GeneratePoint()
    {
        if (!selfi)
        {
            // Integer Random.Range excludes its upper bound, so x is a whole number from -15 to
            // 14, while z is a float in -5.5..5.5.
            dest = new Vector3(Random.Range(-15,15), 0, Random.Range(-5.5f, 5.5f));
        }
        else
        {
            // Float ranges keep selfi points in a small box: x from -2 to 9 and z from -3 to 3.
            dest = new Vector3(Random.Range(-2f,9f), 0, Random.Range(-3f, 3f));
            print(dest);
        }
        
    }

    public void FadeIt(float toAlpha)
    {
        fadeing = true;
        alpha = toAlpha;
    }
}
