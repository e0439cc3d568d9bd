// Stand-in for iTween, the tween library: a small working replacement written from how src/ calls it.
// A tween is a component of the object it moves, so it runs on the player loop in game time and ends
// with its object. Easing is linear, the only kind in use.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	public enum LoopType { none, pingPong }

	enum Kind { Move, Scale, Rotate, Shake }

	Kind kind;
	Vector3 from, to;
	double start, time;
	bool pingPong;
	string onComplete;
	GameObject onCompleteTarget;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Move, args);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Scale, args);
	}

	public static void RotateTo (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Rotate, args);
	}

	// Shakes the rotation by up to the given amount about each given axis, and leaves it where it began.
	public static void ShakeRotation (GameObject target, Hashtable args)
	{
		Launch (target, Kind.Shake, args);
	}

	// Ends every tween on the object; none of them calls back.
	public static void Stop (GameObject target)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween tween)
				tween.End ();
	}

	// A new tween replaces the one of the same kind running on the object.
	static void Launch (GameObject target, Kind kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween old && old.kind == kind)
				old.End ();
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.from = t.Value;
		Vector3 to = kind == Kind.Shake ? default : t.from;
		if (args.ContainsKey ("x"))
			to.x = Convert.ToSingle (args["x"]);
		if (args.ContainsKey ("y"))
			to.y = Convert.ToSingle (args["y"]);
		if (args.ContainsKey ("z"))
			to.z = Convert.ToSingle (args["z"]);
		t.to = to;
		t.time = args.ContainsKey ("time") ? Convert.ToDouble (args["time"]) : (to - t.from).magnitude / Convert.ToDouble (args["speed"]);
		t.start = Player.Time;
		t.pingPong = args["looptype"] is LoopType.pingPong;
		t.onComplete = args["onComplete"] as string;
		t.onCompleteTarget = args["onCompleteTarget"] as GameObject ?? target;
	}

	Vector3 Value {
		get => kind == Kind.Move ? transform.localPosition : kind == Kind.Scale ? transform.localScale : transform.localEulerAngles;
		set {
			if (kind == Kind.Move)
				transform.localPosition = value;
			else if (kind == Kind.Scale)
				transform.localScale = value;
			else
				transform.localEulerAngles = value;
		}
	}

	void Update ()
	{
		double p = time > 0 ? (Player.Time - start) / time : 1;
		if (pingPong) {
			p %= 2;
			if (p > 1)
				p = 2 - p;
		} else if (p >= 1 - 1e-6) {
			if (kind != Kind.Shake)
				Value = to;
			End ();
			if (onComplete != null)
				onCompleteTarget.SendMessage (onComplete);
			return;
		}
		Value = kind == Kind.Shake ? from + new Vector3 (Jitter (to.x), Jitter (to.y), Jitter (to.z)) : from + (to - from) * (float)p;
	}

	static float Jitter (float amount) => amount * (float)(UnityEngine.Random.source.NextDouble () * 2 - 1);

	void End ()
	{
		Destroy (this);
		if (kind == Kind.Shake)
			Value = from;
	}
}
