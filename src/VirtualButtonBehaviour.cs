/*
 * Concrete component over VirtualButtonAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class VirtualButtonBehaviour : VirtualButtonAbstractBehaviour
{
}
