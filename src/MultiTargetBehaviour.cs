/*
 * Concrete component over MultiTargetAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class MultiTargetBehaviour : MultiTargetAbstractBehaviour
{
}
