/*
 * Clicking this object's collider sets OnClick, which sends the animal to its exit clip.
 */
using UnityEngine;

public class Click : MonoBehaviour {
    public AnimationListControl animationListControl;

    void OnMouseDown()
    {
            animationListControl.OnClick = true;
    }
}
