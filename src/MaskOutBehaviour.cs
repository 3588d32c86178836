/*
 * When QCAR is enabled at start, puts maskMaterial into every material slot of this object's
 * renderer and keeps the number of slots unchanged.
 */
using UnityEngine;

public class MaskOutBehaviour : MaskOutAbstractBehaviour
{
	void Start()
	{
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{
			int numMaterials = GetComponent<Renderer>().materials.Length;
			
			if (numMaterials == 1)
			{
				GetComponent<Renderer>().sharedMaterial = maskMaterial;
			}
			else
			{
				Material[] newMaterials = new Material[numMaterials];
				
				for (int i = 0; i < numMaterials; i++)
				{
					newMaterials[i] = maskMaterial;
				}
				
				GetComponent<Renderer>().sharedMaterials = newMaterials;
			}
		}
	}
}
