/*
 * Concrete component that needs a Camera and adds nothing to its base.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class WebCamBehaviour : WebCamAbstractBehaviour
{
}
