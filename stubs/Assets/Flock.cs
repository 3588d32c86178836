// Stand-in for the butterfly flocking Asset Store package: the butterflies (FlockChild), their
// landing spots (LandingSpotController) and the spawner (LandingButtons), as the scripts call them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A butterfly: flies around its start point (walk) and sits on a landing spot (stop).</summary>
public class FlockChild : MonoBehaviour
{
	public animalBehaviour behaviour;
	public float speed = 2;
	public float flightRadius = 1.5f;
	internal Transform landingSpot;
	Vector3 home;
	float angle;

	void Start()
	{
		home = transform.position;
		angle = Random.Range(0f, 2 * Mathf.PI);
	}

	void Update()
	{
		if (landingSpot != null)
		{
			transform.position = Vector3.MoveTowards(transform.position, landingSpot.position, speed * Time.deltaTime);
			behaviour = transform.position == landingSpot.position ? animalBehaviour.stop : animalBehaviour.walk;
			return;
		}
		angle += speed / flightRadius * Time.deltaTime;
		Vector3 target = home + new Vector3(Mathf.Cos(angle), 0.3f * Mathf.Sin(2 * angle), Mathf.Sin(angle)) * flightRadius;
		transform.position = Vector3.MoveTowards(transform.position, target, 2 * speed * Time.deltaTime);
		behaviour = animalBehaviour.walk;
	}
}

/// <summary>Its children are landing spots; every interval a free spot lands the nearest flying butterfly.</summary>
public class LandingSpotController : MonoBehaviour
{
	public float landingInterval = 3;
	float timer;

	void Update()
	{
		timer += Time.deltaTime;
		if (timer < landingInterval) return;
		timer = 0;
		FlockChild[] butterflies = FindObjectsOfType<FlockChild>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform spot = transform.GetChild(i);
			if (System.Array.Exists(butterflies, b => b.landingSpot == spot)) continue;
			FlockChild nearest = null;
			foreach (FlockChild b in butterflies)
				if (b.landingSpot == null && (nearest == null || Vector3.Distance(b.transform.position, spot.position) < Vector3.Distance(nearest.transform.position, spot.position)))
					nearest = b;
			if (nearest != null) nearest.landingSpot = spot;
			return;
		}
	}

	/// <summary>Every butterfly on (or flying to) a spot of this controller flies again.</summary>
	public void ScareAll()
	{
		foreach (FlockChild b in FindObjectsOfType<FlockChild>())
			if (b.landingSpot != null && b.landingSpot.parent == transform) b.landingSpot = null;
	}
}

/// <summary>Spawns the butterflies under itself and takes them away again.</summary>
public class LandingButtons : MonoBehaviour
{
	public GameObject butterfly;
	public int count = 3;
	public float spread = 2;
	List<GameObject> butterflies = new List<GameObject>();

	public void GenerateBirds()
	{
		for (int i = 0; i < count; i++)
		{
			Vector3 offset = new Vector3(Random.Range(-spread, spread), Random.Range(0.5f, 1.5f), Random.Range(-spread, spread));
			var b = (GameObject)Instantiate(butterfly, transform.position + offset, Quaternion.identity);
			b.transform.parent = transform;
			butterflies.Add(b);
		}
	}

	public void Destroy()
	{
		foreach (GameObject b in butterflies) Object.Destroy(b);
		butterflies.Clear();
	}
}
