// Stand-in for iTween (tweens): each tween is a component on its object that moves, turns or scales
// it a little every frame by scaled time, so it ends with its object. Keys are matched whatever their
// case; time (1 s when absent) or speed (which wins), delay, easeType, loopType, and onComplete sent
// to onCompleteTarget (else the tweened object) when a tween that does not loop ends.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutBack, easeOutBounce, easeInOutElastic }

	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float time, delay, elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, "move");
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, args, "rotate");
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, "scale");
	}

	/// <summary>
	/// The scale swings about its start by the amounts and comes back to it.
	/// </summary>
	public static void PunchScale (GameObject target, Hashtable args)
	{
		Launch (target, args, "punch");
	}

	/// <summary>
	/// The position jitters about its start by up to the amounts, less and less, and comes back.
	/// </summary>
	public static void ShakePosition (GameObject target, Hashtable args)
	{
		Launch (target, args, "shake");
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween> ().ToList ())
			Host.Kill (tween);
	}

	/// <summary>
	/// A new tween replaces a running one of the same kind.
	/// </summary>
	static void Launch (GameObject target, Hashtable args, string kind)
	{
		foreach (iTween running in target.components.OfType<iTween> ().Where (t => t.kind == kind).ToList ())
			Host.Kill (running);
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.Contains ("time") ? Convert.ToSingle (args ["time"]) : 1f;
		tween.delay = args.Contains ("delay") ? Convert.ToSingle (args ["delay"]) : 0f;
	}

	void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		if (!begun) {
			begun = true;
			from = kind == "rotate" ? transform.eulerAngles : kind == "move" || kind == "shake" ? transform.position : transform.localScale;
			to = kind == "punch" || kind == "shake" ? new Vector3 () : args.Contains ("position") ? (Vector3)args ["position"] : from;
			if (args.Contains ("x"))
				to.x = Convert.ToSingle (args ["x"]);
			if (args.Contains ("y"))
				to.y = Convert.ToSingle (args ["y"]);
			if (args.Contains ("z"))
				to.z = Convert.ToSingle (args ["z"]);
			Vector3 d = to - from;
			if (args.Contains ("speed") && kind != "punch" && kind != "shake")
				time = (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z) / Convert.ToSingle (args ["speed"]);
		}
		elapsed += Time.deltaTime;
		float p = elapsed < time - 1e-4f ? elapsed / time : 1f;
		if (kind == "punch")
			transform.localScale = Mix (from, from + to, (float)(Math.Sin (p * Math.PI * 4) * (1 - p)));
		else if (kind == "shake")
			transform.position = Mix (from, from + new Vector3 (to.x * Jitter (), to.y * Jitter (), to.z * Jitter ()), 1 - p);
		else {
			Vector3 value = Mix (from, to, Ease (args.Contains ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear, p));
			if (kind == "move")
				transform.position = value;
			else if (kind == "rotate")
				transform.eulerAngles = value;
			else
				transform.localScale = value;
		}
		if (p < 1)
			return;
		LoopType loop = args.Contains ("looptype") ? (LoopType)args ["looptype"] : LoopType.none;
		if (loop == LoopType.none) {
			Host.Kill (this);
			if (args.Contains ("oncomplete"))
				((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage ((string)args ["oncomplete"]);
			return;
		}
		elapsed = 0;
		if (loop == LoopType.pingPong && kind != "punch" && kind != "shake") {
			Vector3 back = from;
			from = to;
			to = back;
		}
	}

	static float Jitter ()
	{
		return UnityEngine.Random.Range (-1f, 1f);
	}

	static Vector3 Mix (Vector3 a, Vector3 b, float t)
	{
		return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	/// <summary>
	/// How far along a tween is, for the part p of its time; 0 at the start and 1 at the end.
	/// </summary>
	static float Ease (EaseType ease, float p)
	{
		switch (ease) {
		case EaseType.easeOutBounce:
			if (p < 1 / 2.75f)
				return 7.5625f * p * p;
			if (p < 2 / 2.75f)
				return 7.5625f * (p -= 1.5f / 2.75f) * p + 0.75f;
			if (p < 2.5f / 2.75f)
				return 7.5625f * (p -= 2.25f / 2.75f) * p + 0.9375f;
			return 7.5625f * (p -= 2.625f / 2.75f) * p + 0.984375f;
		case EaseType.easeInOutBack:
			const float s = 1.70158f * 1.525f;
			p *= 2;
			if (p < 1)
				return 0.5f * p * p * ((s + 1) * p - s);
			p -= 2;
			return 0.5f * (p * p * ((s + 1) * p + s) + 2);
		case EaseType.easeInOutElastic:
			if (p <= 0 || p >= 1)
				return p;
			double q = 2 * p - 1, wave = Math.Sin ((q - 0.1125) * 2 * Math.PI / 0.45);
			return (float)(q < 0 ? -0.5 * Math.Pow (2, 10 * q) * wave : 0.5 * Math.Pow (2, -10 * q) * wave + 1);
		default:
			return p;
		}
	}
}
