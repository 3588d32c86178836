/*
 * Drives a light's intensity from an animation curve that loops over a fixed period, with an
 * optional random phase offset picked on first use.
 */
using UnityEngine;

namespace PelleRex
{
	[System.Serializable]
	public class AnimationCurveProperty
	{
		public AnimationCurve flickerCurve = null;

		public bool randomStartTime = false;
		private float _startTime = 0;
		private float _currentTime = 0;

		public float timeLength = 1f;
		
		public float EvaluateStep(float delta)
		{
			if (_startTime==0 && randomStartTime)
			{
				_startTime = Random.Range(0.01f, 1);
			}
			
			_currentTime+=delta;
			// The phase wraps to 0–1. With timeLength 2, 3 s elapsed and start 0.25: 1.5 + 0.25 =
			// 1.75, which wraps to 0.75.
			float val = flickerCurve.Evaluate((_currentTime/timeLength + _startTime)%1f);
			return val;
		}
		
	}

	public class flicker : MonoBehaviour {
	
		public AnimationCurveProperty flickerCurve;
		public float lightIntensity = 1f;

		void Update()
		{
			light.intensity = lightIntensity * flickerCurve.EvaluateStep(Time.deltaTime);
		}
	}
}
