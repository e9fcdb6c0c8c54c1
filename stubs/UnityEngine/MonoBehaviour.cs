// Stand-in for Unity's engine: the base of the game's scripts.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs to the first yield at once; it stops with its object.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartRoutine(this, routine);
		}

		/// <summary>A new script of the same type with the public fields copied, as Unity serializes them.</summary>
		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)Activator.CreateInstance(GetType());
			foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				field.SetValue(copy, field.GetValue(this));
			copy.enabledFlag = enabledFlag;
			return copy;
		}
	}
}
