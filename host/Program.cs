using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The engine's player: loads a scene, turns each typed command into a frame's input (or a wait),
/// runs the frames and prints what the screen shows. Every game rule stays in the scripts.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.UseFile("playerprefs.txt");
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "Loading");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
		Engine.Quit();
	}

	/// <summary>Runs one command: click, touch, drag, key, gui, wait or show (see shared/HOST.md).</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string rest = line.Trim().Substring(words[0].Length).Trim();
		Vector3 at;
		switch (words[0])
		{
			case "click":
				if (!Find(rest, out at))
					return;
				Engine.MousePosition = at;
				Engine.MouseDown = true;
				break;
			case "touch":
				if (!Find(rest, out at))
					return;
				Touch(at, new Vector2(0f, 0f), TouchPhase.Began);
				break;
			case "drag":
				at = new Vector3(-1000f, -1000f, 0f);
				if (words.Length < 3 || words.Length > 3 && !Find(words[3], out at))
					return;
				Touch(at, new Vector2(Number(words[1]), Number(words[2])), TouchPhase.Moved);
				break;
			case "key":
				if (rest != "escape")
					goto default;
				Engine.Key = KeyCode.Escape;
				break;
			case "gui":
				Engine.GuiClick = rest;
				break;
			case "wait":
				for (int frames = (int)Math.Round(Number(rest) / Engine.FrameTime); frames > 0; frames--)
					Engine.Frame();
				return;
			case "show":
				Console.WriteLine("scene " + Engine.SceneName + " time " + Time.time.ToString("F2") + " timeScale " + Time.timeScale);
				foreach (GameObject go in Engine.Objects())
					Console.WriteLine("  " + Engine.Describe(go));
				foreach (string drawn in Engine.Gui)
					Console.WriteLine("  gui " + drawn);
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		// A scene that this input loaded runs its first frame too, so that it shows started.
		if (Engine.Frame())
			Engine.Frame();
	}

	static void Touch(Vector3 at, Vector2 delta, TouchPhase phase)
	{
		Engine.Touches.Add(new Touch { position = at, deltaPosition = delta, phase = phase });
		Engine.MousePosition = at;
	}

	/// <summary>Where the active object named, or else tagged, so is.</summary>
	static bool Find(string name, out Vector3 at)
	{
		at = Vector3.zero;
		GameObject found = GameObject.Find(name);
		foreach (GameObject go in Engine.Objects())
			if (found == null && go.tag == name)
				found = go;
		if (found == null)
		{
			Console.WriteLine("nothing active is named or tagged " + name);
			return false;
		}
		at = found.transform.position;
		return true;
	}

	static float Number(string text)
	{
		float value;
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0f;
	}
}
