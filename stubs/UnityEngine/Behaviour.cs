// Stand-in for Unity's engine: a component that can be enabled, and that gets lifecycle calls.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		bool awoken;
		bool onEnabled;
		internal bool started;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				enabledFlag = value;
				Sync(gameObject.activeInHierarchy);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return enabledFlag && !removed && gameObject.activeInHierarchy; }
		}

		/// <summary>Awake once the object is first active; OnEnable and OnDisable as that changes.</summary>
		internal void Sync(bool live)
		{
			if (live && !awoken)
			{
				awoken = true;
				Engine.Call(this, "Awake");
			}
			bool on = live && isActiveAndEnabled;
			if (on && !onEnabled)
			{
				onEnabled = true;
				Engine.Call(this, "OnEnable");
			}
			else if (!on && onEnabled)
			{
				onEnabled = false;
				Engine.Call(this, "OnDisable");
			}
		}

		internal override Component Clone()
		{
			Behaviour copy = (Behaviour)base.Clone();
			copy.awoken = copy.onEnabled = copy.started = false;
			return copy;
		}
	}
}
