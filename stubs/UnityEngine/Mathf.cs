// Stand-in for Unity's engine: the float helpers the scripts use.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		/// <summary>
		/// Follows target like a critically damped spring that settles in about smoothTime, solved
		/// exactly over this frame's deltaTime: x(t) = (x0 + (v0 + w x0) t) e^(-w t), w = 2 / smoothTime.
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float w = 2f / Math.Max(0.0001f, smoothTime);
			float t = Time.deltaTime;
			float offset = current - target;
			float slope = currentVelocity + w * offset;
			float decay = (float)Math.Exp(-w * t);
			currentVelocity = (currentVelocity - w * slope * t) * decay;
			return target + (offset + slope * t) * decay;
		}
	}
}
