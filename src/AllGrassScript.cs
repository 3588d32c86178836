/*
 * Holds a fire flag for a group of grass and passes each fire command, from the A, S and D keys or
 * from outside callers, to the grassScript on every direct child.
 */
using UnityEngine;

public class AllGrassScript : MonoBehaviour {

    public bool IsOnFire;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.A))
        {
            StartFire();
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            EndFire();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            Reset();
        }
    }

    public void StartFire()
    {
        IsOnFire = true;
        // Only direct children are visited, and each one must carry a grassScript or the call on
        // it fails.
        for(int i=0;i<transform.childCount;i++)
        {
            transform.GetChild(i).GetComponent<grassScript>().StartFire();
        }
    }
    public void EndFire()
    {
        IsOnFire = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<grassScript>().EndFire();
        }
    }
    public void Reset()
    {
        IsOnFire = false;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<grassScript>().Reset();
        }
    }
}
