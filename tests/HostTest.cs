using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with nothing saved, a new MainGame and PlayerPrefs in a file of its own (never
/// the host's), and drives the host's scenes with the host's commands.
/// </summary>
public abstract class HostTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

	protected HostTest()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut(output);
		Restart();
		Time.timeScale = 1f;
		StoreScript.PayPurchasesInTest(false);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Scenes.Register();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}

	/// <summary>As a new run of the game: a new MainGame, PlayerPrefs read back from their file.</summary>
	protected void Restart()
	{
		typeof(MainGame).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		PlayerPrefs.UseFile(prefsFile);
	}

	/// <summary>Saves values as an earlier run of the game would have, before this one starts.</summary>
	protected void Saved(params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2)
			if (pairs[i + 1] is float)
				PlayerPrefs.SetFloat((string)pairs[i], (float)pairs[i + 1]);
			else
				PlayerPrefs.SetInt((string)pairs[i], (int)pairs[i + 1]);
		PlayerPrefs.Save();
		Restart();
	}

	protected string Output { get { return output.ToString(); } }

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	/// <summary>Loading, then the main menu 3 s later.</summary>
	protected static void StartGame()
	{
		Engine.LoadScene("Loading");
		Run("wait 3.1");
	}

	protected static void Play(int level)
	{
		StartGame();
		Run("click PlayButton", "click " + level, "wait 0.5");
	}

	protected static Game Game { get { return MainGame.Instance.Game; } }
	protected static Player Player { get { return MainGame.Instance.Player; } }

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static bool Active(string name)
	{
		return Find(name) != null;
	}

	protected static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static string Shown(string name)
	{
		return Engine.Describe(Find(name));
	}

	protected static List<GameObject> Enemies()
	{
		return Engine.Objects().Where(go => go.name == "Enemy(Clone)").ToList();
	}

	protected static EnemyState State(GameObject enemy)
	{
		return enemy.GetComponent<EnemyHandler>().enemy.State;
	}

	/// <summary>Drags the Spawner's view onto the enemy's body, or onto its head.</summary>
	protected static void Aim(GameObject enemy, bool head)
	{
		Vector3 p = enemy.transform.position;
		if (head)
			p.y += 0.8f * enemy.transform.localScale.y;
		Vector3 view = Find("Spawner").transform.localEulerAngles;
		double yaw = Math.Atan2(p.x, p.z) * 180 / Math.PI, pitch = Math.Atan2(p.y, Math.Sqrt(p.x * p.x + p.z * p.z)) * 180 / Math.PI;
		Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", (yaw - view.y) / 0.3, (pitch + view.x) / 0.3));
	}

	protected static void Shoot(GameObject enemy, bool head)
	{
		Aim(enemy, head);
		Run("touch FireButton", "wait 0.45");
	}
}
