// Stand-in for the iTween plug-in (tweens for Unity): a small working replacement in own code,
// with only what the scripts call. The tween is a component that changes its object each frame;
// easing is linear.
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutExpo }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool relative;
	bool punch;
	readonly bool[] given = new bool[3];
	Vector3 amount;
	Vector3 from;
	Vector3 to;
	float alpha;
	float fromAlpha;
	float duration;
	float speed;
	float delay;
	float elapsed;
	bool begun;
	bool backwards;
	LoopType loopType;
	bool ignoreTimeScale;
	string oncomplete;

	/// <summary>Pairs of name and value; names in any case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false, false); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "move", true, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false, false); }
	/// <summary>Pushes the scale out by x, y, z and back.</summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "scale", true, true); }
	/// <summary>Amounts are whole turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", true, false); }
	/// <summary>Fades the alpha of the object's renderers to "alpha" (or "amount").</summary>
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade", false, false); }

	/// <summary>A new tween of a kind replaces the one of that kind running on the object, unless
	/// that one is the same tween (same call, same arguments): then it is left to run.</summary>
	static void Launch(GameObject target, Hashtable args, string kind, bool relative, bool punch)
	{
		foreach (Component c in target.components.ToArray())
		{
			iTween running = c as iTween;
			if (running == null || running.kind != kind)
				continue;
			if (running.relative == relative && running.punch == punch && Same(running.args, args))
				return;
			Engine.Remove(c);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.relative = relative;
		tween.punch = punch;
		for (int i = 0; i < 3; i++)
		{
			string axis = "xyz".Substring(i, 1);
			tween.given[i] = args.Contains(axis);
			if (tween.given[i])
				tween.amount[i] = Number(args[axis]);
		}
		tween.alpha = Number(args.Contains("alpha") ? args["alpha"] : args["amount"]);
		tween.duration = args.Contains("time") ? Number(args["time"]) : 1f;
		tween.speed = Number(args["speed"]);
		tween.delay = Number(args["delay"]);
		tween.loopType = args.Contains("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString(), true) : LoopType.none;
		tween.ignoreTimeScale = args.Contains("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
		tween.oncomplete = args["oncomplete"] as string;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry entry in a)
			if (!b.Contains(entry.Key) || !Equals(entry.Value, b[entry.Key]))
				return false;
		return true;
	}

	static float Number(object value)
	{
		return value == null ? 0f : Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0f)
		{
			delay -= dt;
			return;
		}
		if (!begun)
			Begin();
		elapsed += dt;
		float progress = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
		Apply(backwards ? 1f - progress : progress);
		if (progress < 1f)
			return;
		if (loopType == LoopType.none)
		{
			Engine.Remove(this);
			if (oncomplete != null)
				foreach (Component c in gameObject.components.ToArray())
					if (c is MonoBehaviour)
						Engine.Call(c, oncomplete);
			return;
		}
		elapsed = 0f;
		if (loopType == LoopType.pingPong)
			backwards = !backwards;
	}

	void Begin()
	{
		begun = true;
		from = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.localEulerAngles;
		to = from;
		for (int i = 0; i < 3; i++)
			if (given[i])
				to[i] = relative ? from[i] + amount[i] * (kind == "rotate" ? 360f : 1f) : amount[i];
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		fromAlpha = renderers.Length > 0 ? renderers[0].material.color.a : 1f;
		if (speed > 0f)
			duration = (kind == "fade" ? Math.Abs(alpha - fromAlpha) : (to - from).magnitude) / speed;
	}

	void Apply(float progress)
	{
		Vector3 value = progress >= 1f ? (punch ? from : to) : from + (to - from) * (punch ? (float)Math.Sin(progress * Math.PI) : progress);
		if (kind == "move")
			transform.position = value;
		else if (kind == "scale")
			transform.localScale = value;
		else if (kind == "rotate")
			transform.localEulerAngles = value;
		else
			foreach (Renderer r in GetComponentsInChildren<Renderer>())
				r.material.color = new Color(r.material.color.r, r.material.color.g, r.material.color.b, fromAlpha + (alpha - fromAlpha) * progress);
	}
}
