/*
 * Polls a sphere around this object for colliders on layerMask and pauses after each hit. Each
 * frame with nothing found, it yields for one frame. When something overlaps, it waits interval
 * seconds before checking again, or interval divided by multiplier when fastForward is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EscalatorEntrance : MonoBehaviour {

    public LayerMask layerMask;

   public bool fastForward = false;
    Collider[] colliders = null;
    public float interval = 0.8f;
    public float speed = 0.8f;
    public float multiplier = 2;

    public float  radius = 0.2f;

	// Use this for initialization
	void Start () {
        StartCoroutine(StartIt());
	}

    IEnumerator StartIt()
    {

        // Requires a child named Target; its position is read only once.
        Vector3 target = transform.Find("Target").position;

        while (true)
        {
            colliders = Physics.OverlapSphere(transform.position, radius, layerMask);
            if (colliders != null && colliders.Length > 0)
            {

            }
            else
            {
                yield return null;
                continue;
            }
            EscalatorAI ai = colliders[0].GetComponent<EscalatorAI>();
            if (fastForward)
                yield return new WaitForSeconds(interval/multiplier);
            else
                yield return new WaitForSeconds(interval);
        }

    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0, 0, 0, 0.5f);
        Gizmos.DrawWireSphere(transform.position, radius);
    }

	// Update is called once per frame
	void Update () 
    {

	}
}
