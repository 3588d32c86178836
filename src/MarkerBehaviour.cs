/*
 * Concrete component over MarkerAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class MarkerBehaviour : MarkerAbstractBehaviour
{
}
