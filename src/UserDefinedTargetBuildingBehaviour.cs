/*
 * Concrete component over UserDefinedTargetBuildingAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class UserDefinedTargetBuildingBehaviour : UserDefinedTargetBuildingAbstractBehaviour
{
}
