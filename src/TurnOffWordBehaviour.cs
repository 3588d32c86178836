using UnityEngine;

public class TurnOffWordBehaviour : MonoBehaviour
{
	void Awake()
	{
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{
			// - The mesh renderer can be deleted as the renderer does no longer need it
			
			MeshRenderer mr = GetComponent<MeshRenderer>();
			Destroy(mr);
			
			// - The text GameObject can be deleted as it is not needed by this behaviour
			
			Transform textTransform = transform.FindChild("Text");
			
			// A missing "Text" child is allowed; then only the mesh renderer is removed.
			if (textTransform != null)
			{
				Destroy(textTransform.gameObject);
			}
		}
	}
}
