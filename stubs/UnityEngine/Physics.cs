// Stand-in for Unity's engine: raycasts against the boxes of the active objects with a Collider.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo);
		}

		/// <summary>The nearest collider box (world position ± world scale / 2) that the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			foreach (GameObject go in Engine.Objects())
			{
				Collider collider = go.GetComponent<Collider>();
				if (collider == null)
					continue;
				float distance = Enter(ray, go.transform.position, go.transform.lossyScale);
				if (distance >= 0f && (hitInfo.collider == null || distance < hitInfo.distance))
				{
					hitInfo.collider = collider;
					hitInfo.distance = distance;
					hitInfo.point = ray.origin + ray.direction * distance;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>Distance to where the ray enters the box, or -1 if it misses it or starts inside.</summary>
		static float Enter(Ray ray, Vector3 centre, Vector3 size)
		{
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				float min = centre[i] - Math.Abs(size[i]) / 2f, max = centre[i] + Math.Abs(size[i]) / 2f;
				if (Math.Abs(d) < 1e-7f)
				{
					if (o < min || o > max)
						return -1f;
					continue;
				}
				float t1 = (min - o) / d, t2 = (max - o) / d;
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit && enter >= 0f ? enter : -1f;
		}
	}
}
