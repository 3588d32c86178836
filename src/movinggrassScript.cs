/*
 * Sets global shader values for grass bending: the range and strength once in Awake, and this
 * object's position as the obstacle every frame.
 */
using UnityEngine;

public class movinggrassScript : MonoBehaviour {

	Transform myTransform;
	public float affectDist = 4;
	public float bendAmount = 1;

    void Awake() {
        
	    SetBend();
	    myTransform = transform;
        
    }
    void Start()
    {
       
    }
    void Update()
    {
	    Shader.SetGlobalVector("_obstacle", myTransform.position);
    }

    void SetBend(float _affectDist, float _bendAmount) {
	    Shader.SetGlobalFloat("_affectDist", _affectDist);
	    Shader.SetGlobalFloat("_bendAmount", _bendAmount);
	}
	void SetBend() {
		SetBend(affectDist, bendAmount);
    }
}
