/*
 * Declares shared option enumerations and one context struct. The struct groups a bounding box, an
 * offset, a MegaModifiers reference and a GameObject. MegaModChannel is the only bit-flag enum, so
 * its values can be combined.
 */
using UnityEngine;
using System;

public enum MegaIntegrator
{
	Euler,
	Verlet,
	VerletTimeCorrected,
	MidPoint,
}

public enum MegaHandleType
{
	Position,
	Free,
}

public enum MegaInterpMethod
{
	None,
	Linear,
	Bez,
}

public enum MegaRepeatMode
{
	Loop,
	Clamp,
	PingPong,
}

public enum MegaAxis
{
	X,
	Y,
	Z,
}

public enum MegaChannel
{
	Red,
	Green,
	Blue,
	Alpha,
}

public enum MegaPaintMode
{
	Add,
	Subtract,
	Set,
	Multiply,
}

public enum MegaBlendAnimMode
{
	Replace,
	Additive,
}

public enum MegaJobType
{
	Modifier,
	FaceNormalCalc,
	VertexNormalCalc,
	FaceTangentCalc,
	VertexTangentCalc,
}

public enum MegaMeltMat
{
	Ice,
	Glass,
	Jelly,
	Plastic,
	Custom,
}

public enum MegaNormType
{
	Normals,
	Vertices,
	Average,
}

public enum MegaVolumeType
{
	Box,
	Sphere,
}

public enum MeshShapeType
{
	Fill,
	Tube,
	Box,
	Ribbon,
}

public enum MegaRubberType
{
	Custom,
	SoftRubber,
	HardRubber,
	Jelly,
	SoftLatex,
}

public enum MegaHoseSmooth
{
	SMOOTHALL,
	SMOOTHNONE,
	SMOOTHSIDES,
	SMOOTHSEGS,
}

public enum MegaHoseType
{
	Round,
	Rectangle,
	DSection,
}

public enum MegaMorphAnimType
{
	Bezier,
	Hermite,
}

/// <summary>
/// None is the last member, value 7, so a default-initialised MegaAffect selects X rather than
/// None.
/// </summary>
public enum MegaAffect
{
	X,
	Y,
	Z,
	XY,
	XZ,
	YZ,
	XYZ,
	None,
}

public enum MegaEffectAxis
{
	X,
	Y,
	XY,
}

public enum MegaAlter
{
	Offset,
	Scale,
	Both,
}

public enum MegaFallOff
{
	Gauss,
	Linear,
	Point,
}

public enum MegaDeformType
{
	Old,
	RayCast,
	NearPoint,
}

public enum MegaNormalMethod
{
	Unity,
	Mega,
}

/// <summary>
/// Assigning this struct copies its fields, but go still refers to the same GameObject.
/// </summary>
public struct MegaModContext
{
	public MegaBox3			bbox;
	public Vector3			Offset;
	public MegaModifiers	mod;
	public GameObject		go;
}

public enum MegaLinkSrc
{
	Position,
	LocalPosition,
	Rotation,
	LocalRotation,
	Scale,
	DotRotation,
	Angle,
	RotationXY,
	RotationXZ,
	RotationYZ,
}


/// <summary>
/// Channels combine by bitwise OR, e.g. Verts | Normals gives 1 | 16 = 17.
/// </summary>
[System.Flags]
public enum MegaModChannel
{
	None		= 0,
	Verts		= 1 << 0,
	UV			= 1 << 1,
	UV1			= 1 << 2,
	UV2			= 1 << 3,
	Normals		= 1 << 4,
	Tris		= 1 << 5 ,
	Col			= 1 << 6,
	Selection	= 1 << 7,
	/// <summary>
	/// (1 &lt;&lt; 15) - 1 is 32767, which sets the low fifteen bits, so All covers every channel
	/// above plus seven unnamed higher bits.
	/// </summary>
	All			= (1 << 15)-1,
}
/// <summary>
/// The first four members share values 0 to 3 with MegaChannel, and None is added after them as 4.
/// </summary>
public enum MegaWeightChannel
{
	Red,
	Green,
	Blue,
	Alpha,
	None,
}
