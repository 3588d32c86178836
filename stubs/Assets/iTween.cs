// Stand-in for the iTween Asset Store package: FadeTo alone, as the scripts call it.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float alpha, time, elapsed;
	List<Material> materials;
	List<float> startAlphas;

	/// <summary>Moves the alpha of the materials of target's renderers (children included) to alpha over time seconds.</summary>
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.alpha = alpha;
		tween.time = time;
	}

	void Update()
	{
		if (materials == null)
		{
			materials = new List<Material>();
			startAlphas = new List<float>();
			foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
				foreach (Material m in r.materials)
				{
					materials.Add(m);
					startAlphas.Add(m.color.a);
				}
		}
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		for (int i = 0; i < materials.Count; i++)
		{
			Color c = materials[i].color;
			materials[i].color = new Color(c.r, c.g, c.b, Mathf.Lerp(startAlphas[i], alpha, t));
		}
		if (t >= 1) Destroy(this);
	}
}
