/*
 * Concrete component over PropAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class PropBehaviour : PropAbstractBehaviour
{
}
