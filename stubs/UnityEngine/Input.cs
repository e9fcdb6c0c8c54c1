// Stand-in for Unity's engine: the input of the running frame, as the host set it.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && Engine.Key == key;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.MouseDown;
		}

		public static Vector3 mousePosition { get { return Engine.MousePosition; } }
		public static int touchCount { get { return Engine.Touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return Engine.Touches[index];
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}
}
