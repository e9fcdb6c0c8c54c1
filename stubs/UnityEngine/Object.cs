// Stand-in for Unity's engine: the base of everything a scene holds.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Copies the object, or a component's object, with its children and components; references
		/// that point inside the copied object point at the copy's part. Returns the copy's original.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, map);
			foreach (Object part in map.Values)
				if (part is MonoBehaviour)
					Remap(part, map);
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			Engine.Join(copy);
			Engine.Refresh(copy);
			return component != null ? map[component] : copy;
		}

		static void Remap(Object part, Dictionary<Object, Object> map)
		{
			Object mapped;
			foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				object value = field.GetValue(part);
				if (value is Object && map.TryGetValue((Object)value, out mapped))
					field.SetValue(part, mapped);
				Array array = value as Array;
				if (array == null)
					continue;
				array = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					if (array.GetValue(i) is Object && map.TryGetValue((Object)array.GetValue(i), out mapped))
						array.SetValue(mapped, i);
				field.SetValue(part, array);
			}
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>Removes the object after that many seconds of game time, at the end of a frame.</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.Doom(obj, t);
		}
	}
}
