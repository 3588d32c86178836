/*
 * Concrete component over WordAbstractBehaviour, with no members of its own.
 */
using UnityEngine;

public class WordBehaviour : WordAbstractBehaviour
{
}
