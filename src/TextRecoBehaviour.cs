/*
 * Concrete component over TextRecoAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class TextRecoBehaviour : TextRecoAbstractBehaviour
{
}
