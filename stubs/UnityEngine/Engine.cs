// Stand-in for Unity's engine: the player's part (scenes, frames, lifecycle, coroutines, the
// frame's input). Only the host and the tests call its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Host-only: registers and loads scenes, runs frames of FrameTime seconds with the input set
	/// for that one frame, and lists and describes the running scene's active objects.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;

		public static bool MouseDown;
		public static Vector3 MousePosition;
		public static KeyCode Key;
		public static readonly List<Touch> Touches = new List<Touch>();
		public static string GuiClick;
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<string> Gui = new List<string>();
		public static string SceneName { get; private set; }

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		// Waits end on the frame that reaches them, despite rounding in the sum of frame times.
		const double Epsilon = 1e-5;
		static int frameCount;
		internal static bool building;
		internal static string nextScene;

		sealed class Routine
		{
			public Behaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		public static void AddScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Unloads the running scene and builds the named one; its objects then wake.</summary>
		public static void LoadScene(string name)
		{
			nextScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Console.WriteLine("no scene named " + name);
				return;
			}
			foreach (GameObject go in roots.ToArray())
				Remove(go);
			routines.Clear();
			doomed.Clear();
			Gui.Clear();
			Console.WriteLine("scene " + name);
			SceneName = name;
			Time.LevelLoaded();
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in roots.ToArray())
				Refresh(go);
		}

		/// <summary>Runs one frame; true when it ended by loading a scene.</summary>
		public static bool Frame()
		{
			frameCount++;
			Time.Advance(FrameTime);
			List<Behaviour> live = Behaviours();
			foreach (Behaviour b in live)
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in live)
				if (b.started && b.isActiveAndEnabled)
					Call(b, "Update");
			foreach (Routine r in routines.ToArray())
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frameCount && Time.now >= r.wake - Epsilon && !Step(r))
					routines.Remove(r);
			Gui.Clear();
			foreach (Behaviour b in Behaviours())
				Call(b, "OnGUI");
			MouseDown = false;
			Key = KeyCode.None;
			Touches.Clear();
			GuiClick = null;
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
				if (d.Value - Epsilon <= Time.now)
				{
					doomed.Remove(d);
					Remove(d.Key);
				}
			if (nextScene == null)
				return false;
			LoadScene(nextScene);
			return true;
		}

		/// <summary>Unity saves PlayerPrefs when the player quits.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
		}

		/// <summary>The running scene's active objects, parents before children.</summary>
		public static List<GameObject> Objects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in roots)
				Collect(go, list);
			return list;
		}

		static void Collect(GameObject go, List<GameObject> list)
		{
			if (!go.activeSelf)
				return;
			list.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, list);
		}

		/// <summary>One line: name, tag, position, scale, rotation, and what the object shows or plays.</summary>
		public static string Describe(GameObject go)
		{
			Transform t = go.transform;
			string line = go.name + " [" + go.tag + "] pos " + t.position.ToString("F2") + " scale " + t.localScale.ToString("F2") + " rot " + t.localEulerAngles.ToString("F0");
			foreach (Component c in go.components)
			{
				if (c is TextMesh) line += " text \"" + ((TextMesh)c).text + "\"";
				if (c is Animation && ((Animation)c).playing != null) line += " anim " + ((Animation)c).playing;
				if (c is AudioSource && ((AudioSource)c).isPlaying) line += " audio " + ((AudioSource)c).Playing();
				if (c is SpriteRenderer && ((SpriteRenderer)c).sprite != null) line += " sprite " + ((SpriteRenderer)c).sprite.name;
			}
			return line;
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in Objects())
				foreach (Component c in go.components)
					if (c is Behaviour && ((Behaviour)c).enabled)
						list.Add((Behaviour)c);
			return list;
		}

		internal static void Join(GameObject go)
		{
			roots.Add(go);
			go.inScene = true;
		}

		internal static void Leave(GameObject go)
		{
			roots.Remove(go);
			go.inScene = false;
		}

		/// <summary>Calls Awake, OnEnable and OnDisable where the object's active state asks for them.</summary>
		internal static void Refresh(GameObject go)
		{
			if (building)
				return;
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour)
					((Behaviour)c).Sync(go.activeInHierarchy);
			foreach (Transform child in go.transform.children.ToArray())
				Refresh(child.gameObject);
		}

		internal static void Doom(Object obj, float seconds)
		{
			doomed.Add(new KeyValuePair<Object, double>(obj, Time.now + seconds));
		}

		internal static void Remove(Object obj)
		{
			Component c = obj as Component;
			if (c != null)
			{
				c.removed = true;
				c.gameObject.components.Remove(c);
				if (c is Behaviour)
					((Behaviour)c).Sync(false);
				return;
			}
			GameObject go = (GameObject)obj;
			Transform t = go.transform;
			if (t.parentTransform != null)
				t.parentTransform.children.Remove(t);
			else
				Leave(go);
			t.parentTransform = null;
			Refresh(go);
		}

		internal static void StartRoutine(Behaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
		}

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				LogException(r.owner, e);
				return false;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Time.now + (wait != null ? wait.seconds : 0f);
			r.frame = frameCount;
			return true;
		}

		/// <summary>Calls the target's method of that name with no arguments, if it has one.</summary>
		internal static void Call(object target, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(target.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = key.Key.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return;
			try { method.Invoke(target, null); }
			catch (TargetInvocationException e) { LogException(target, e.InnerException); }
		}

		static void LogException(object where, Exception e)
		{
			string at = e.StackTrace == null ? "" : " " + e.StackTrace.Split('\n')[0].Trim();
			Console.WriteLine("exception in " + where.GetType().Name + ": " + e.GetType().Name + ": " + e.Message + at);
		}
	}
}
