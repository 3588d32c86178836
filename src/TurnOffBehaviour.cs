using UnityEngine;

public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
	void Awake()
	{
		// When QCAR is not enabled, both components stay and the mesh still shows.
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{
			// - The mesh renderer and the mesh filter can be deleted

			MeshRenderer mr = GetComponent<MeshRenderer>();
			Destroy(mr);

			MeshFilter mf = GetComponent<MeshFilter>();
			Destroy(mf);
		}
	}
}
