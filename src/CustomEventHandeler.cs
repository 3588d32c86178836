/*
 * Listens for image-target tracking changes and enables or disables every renderer under this
 * object, recording the result in isRendered. CockRoshScript and EscalatorAI poll that flag every
 * frame to toggle their own renderers, so they follow the same visibility.
 */
using UnityEngine;

public class CustomEventHandeler : MonoBehaviour, ITrackableEventHandler {

    #region PRIVATE_MEMBER_VARIABLES

    private TrackableBehaviour mTrackableBehaviour;

    /// <summary>
    /// Polled by the creature scripts; it is true only between a found event and the next lost
    /// event.
    /// </summary>
    public bool isRendered = false;
    #endregion // PRIVATE_MEMBER_VARIABLES


    #region UNTIY_MONOBEHAVIOUR_METHODS

	// Use this for initialization
	void Start () {
        gameObject.SetActive(true);
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }

        // Forces the hidden state at startup, so nothing shows before the first detection event.
        OnTrackingLost();
	}

	// Update is called once per frame
	void Update () {

	}
    #endregion // UNTIY_MONOBEHAVIOUR_METHODS


    #region PUBLIC_METHODS

    /// Implementation of the ITrackableEventHandler function called when the
    /// tracking state changes.
    public void OnTrackableStateChanged(
                                    TrackableBehaviour.Status previousStatus,
                                    TrackableBehaviour.Status newStatus)
    {
        // Both DETECTED and TRACKED count as visible; any other status hides the renderers.
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED)
        {
            OnTrackingFound();
        }
        else
        {
            OnTrackingLost();
        }
    }

    #endregion // PUBLIC_METHODS



    #region PRIVATE_METHODS

    private void OnTrackingFound()
    {
        // GetComponentsInChildren also returns this object's own renderers, and by default it
        // skips inactive children.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();

        // enable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }

        isRendered = true;
    }


    private void OnTrackingLost()
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();

        // disable rendering:
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = false;
        }

        isRendered = false;
    }

    #endregion // PRIVATE_METHODS
}
