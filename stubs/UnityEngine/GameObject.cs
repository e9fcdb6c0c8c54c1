// Stand-in for Unity's engine: an object of the scene, with its components and children.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		/// <summary>The new object joins the running scene as a root.</summary>
		public GameObject(string name) : this(name, null)
		{
			Engine.Join(this);
		}

		GameObject(string name, Transform parent)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (parent != null)
			{
				transform.parentTransform = parent;
				parent.children.Add(transform);
			}
		}

		/// <summary>Active itself and under active parents, in the running scene.</summary>
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parentTransform != null ? transform.parentTransform.gameObject.activeInHierarchy : inScene); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.go = this;
			components.Add(component);
			Engine.Refresh(this);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		/// <summary>This object's components of type T and those of its active children.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					child.gameObject.Collect(found);
		}

		/// <summary>The first active object of the running scene with that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects())
				if (go.name == name)
					return go;
			return null;
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name, parent);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			map[this] = copy;
			map[transform] = copy.transform;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component part = c.Clone();
				part.go = copy;
				copy.components.Add(part);
				map[c] = part;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform, map);
			return copy;
		}
	}
}
