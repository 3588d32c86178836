/*
 * Concrete component over SurfaceAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class SurfaceBehaviour : SurfaceAbstractBehaviour
{
}
