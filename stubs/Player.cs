// The host's side of the Unity stand-in (not part of Unity's surface): the objects of the current scene,
// the player loop in fixed frames of 1/50 s of game time, touches and mouse input reaching objects, and
// what the game asked of the engine (scene loads, store pages, quitting) for the host to read.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class Player
{
	public const int FramesPerSecond = 50;

	internal static readonly List<GameObject> objects = new List<GameObject> ();
	static readonly List<Coroutine> coroutines = new List<Coroutine> ();
	static int frame;
	static bool loading;

	// Every scene the game asked for, by name or build index, in order.
	public static readonly List<object> Loads = new List<object> ();
	public static readonly List<string> Urls = new List<string> ();
	public static bool QuitAsked;

	public static double Time => frame / (double)FramesPerSecond;

	// Empties the scene, kept objects too, and starts game time again.
	public static void Reset ()
	{
		foreach (GameObject go in objects.ToArray ())
			Remove (go);
		coroutines.Clear ();
		frame = 0;
		loading = QuitAsked = false;
		Loads.Clear ();
		Urls.Clear ();
		Input.Reset ();
	}

	public static void Run (float seconds)
	{
		for (int n = (int)Math.Round (seconds * FramesPerSecond); n > 0; n--)
			Frame ();
	}

	// Start for behaviours not yet started, then a frame's time passes: Update, the coroutines that
	// are due, and at its end the scene load that was asked for.
	public static void Frame ()
	{
		foreach (MonoBehaviour b in Behaviours ())
			if (!b.started && b.enabled && !b.destroyed) {
				b.started = true;
				b.Call ("Start", null);
			}
		frame++;
		foreach (MonoBehaviour b in Behaviours ())
			if (b.started && b.enabled && !b.destroyed)
				b.Call ("Update", null);
		foreach (Coroutine c in coroutines.ToArray ())
			if (frame >= c.resumeFrame && Time >= c.resumeAt - 1e-6)
				Step (c);
		if (loading) {
			loading = false;
			foreach (GameObject go in objects.ToArray ())
				if (!go.kept)
					Remove (go);
		}
	}

	// Two objects meet: each is sent OnTriggerEnter with the other's collider, while both are active
	// and both colliders are enabled.
	public static void Touch (GameObject a, GameObject b)
	{
		Collider ca = ColliderOf (a), cb = ColliderOf (b);
		if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeSelf || !b.activeSelf)
			return;
		a.Deliver ("OnTriggerEnter", cb);
		b.Deliver ("OnTriggerEnter", ca);
	}

	public static void MouseDown (GameObject go)
	{
		Mouse (go, "OnMouseDown");
	}

	public static void MouseDrag (GameObject go, Vector3 to)
	{
		Input.mousePosition = to;
		Mouse (go, "OnMouseDrag");
	}

	public static void MouseUp (GameObject go)
	{
		Mouse (go, "OnMouseUp");
	}

	public static void Click (GameObject go)
	{
		MouseDown (go);
		MouseUp (go);
	}

	static void Mouse (GameObject go, string message)
	{
		if (go.activeSelf)
			go.Deliver (message, null);
	}

	static Collider ColliderOf (GameObject go) => go.GetComponent<Collider> () ?? go.GetComponent<BoxCollider> ();

	static List<MonoBehaviour> Behaviours ()
	{
		List<MonoBehaviour> list = new List<MonoBehaviour> ();
		foreach (GameObject go in objects)
			if (go.activeSelf)
				foreach (Component c in go.components)
					if (c is MonoBehaviour b)
						list.Add (b);
		return list;
	}

	internal static void Load (object scene)
	{
		Loads.Add (scene);
		loading = true;
	}

	internal static void Remove (GameObject go)
	{
		objects.Remove (go);
		go.destroyed = true;
		foreach (Component c in go.components)
			c.destroyed = true;
	}

	// A coroutine runs at once up to its first yield; null waits a frame, WaitForSeconds its game time
	// and at least a frame. It ends with its behaviour.
	internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
	{
		Coroutine c = new Coroutine { owner = owner, routine = routine };
		coroutines.Add (c);
		Step (c);
		return c;
	}

	static void Step (Coroutine c)
	{
		if (c.owner.destroyed || !c.routine.MoveNext ()) {
			coroutines.Remove (c);
			return;
		}
		c.resumeFrame = frame + 1;
		c.resumeAt = Time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
	}
}
