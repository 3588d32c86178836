/*
 * Concrete component over SmartTerrainAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class SmartTerrainBehaviour : SmartTerrainAbstractBehaviour
{
}
