// Stand-in for the easing helper the escalator sample shipped beside its scripts.
using UnityEngine;

public static class ExpEase
{
	/// <summary>Exponential ease toward target; coefficient is negative.</summary>
	public static Quaternion Out(Quaternion current, Quaternion target, float coefficient)
	{
		return Quaternion.Slerp(current, target, 1 - Mathf.Exp(coefficient * Time.deltaTime));
	}
}
