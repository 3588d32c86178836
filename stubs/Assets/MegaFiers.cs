// Stand-in for the two MegaFiers types that src/CoreClasses.cs names; no member of them is called.
using UnityEngine;

public class MegaBox3 { }

public class MegaModifiers : MonoBehaviour { }
