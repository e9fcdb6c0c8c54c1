// Stand-in for Unity's engine: position, scale and rotation. A child's position and size follow its
// parent's position and scale; rotation is the object's own and does not pass to children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		/// <summary>Degrees: turned about z, then x, then y.</summary>
		public Vector3 localEulerAngles { get; set; }

		public Transform()
		{
			localScale = Vector3.one;
		}

		/// <summary>Setting it keeps the local values; null makes the object a root of the scene.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				else
					Engine.Leave(gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				else
					Engine.Join(gameObject);
				Engine.Refresh(gameObject);
			}
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 offset = value - parentTransform.position, scale = parentTransform.lossyScale;
				localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
			}
		}

		static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public Vector3 eulerAngles
		{
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>Turns a direction by the rotation: about z, then x, then y.</summary>
		public Vector3 TransformDirection(Vector3 direction)
		{
			Vector3 e = localEulerAngles * (float)(Math.PI / 180.0);
			Vector3 d = direction;
			d = new Vector3(d.x * Cos(e.z) - d.y * Sin(e.z), d.x * Sin(e.z) + d.y * Cos(e.z), d.z);
			d = new Vector3(d.x, d.y * Cos(e.x) - d.z * Sin(e.x), d.y * Sin(e.x) + d.z * Cos(e.x));
			return new Vector3(d.x * Cos(e.y) + d.z * Sin(e.y), d.y, -d.x * Sin(e.y) + d.z * Cos(e.y));
		}

		/// <summary>Turns the forward axis toward the point.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180.0 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI), 0f);
		}

		static float Sin(float a)
		{
			return (float)Math.Sin(a);
		}

		static float Cos(float a)
		{
			return (float)Math.Cos(a);
		}
	}
}
