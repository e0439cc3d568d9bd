using System;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Lays a scene out as its unwritten scene file would, and plays it as a user does: clicks, drops and
/// game time. Each test starts with an empty scene.
/// </summary>
public abstract class Scene
{
	protected Scene ()
	{
		Player.Reset ();
	}

	protected static GameObject Obj (string name) => GameObject.Find (name);

	protected static T Add<T> (string name) where T : MonoBehaviour => Obj (name).AddComponent<T> ();

	protected static AudioSource Sound (string name) => Obj (name).GetComponent<AudioSource> ();

	protected static bool Shown (string name) => Obj (name).GetComponent<SpriteRenderer> ().enabled;

	protected static bool Enabled (string button) => Obj (button).GetComponent<tk2dButton> ().enabled;

	protected static Vector3 At (string name) => Obj (name).transform.localPosition;

	protected static void Hide (params string[] names)
	{
		foreach (string name in names)
			Obj (name).GetComponent<SpriteRenderer> ().enabled = false;
	}

	protected static void Wire (string button, Component script, string method)
	{
		tk2dButton b = Obj (button).GetComponent<tk2dButton> ();
		b.target = script.gameObject;
		b.method = method;
	}

	// The next button is hidden in the scene until the step is done.
	protected static void WireNext (Component script, string method, string button = "nextBtn")
	{
		Wire (button, script, method);
		Hide (button);
	}

	protected static void Click (string button)
	{
		Player.Click (Obj (button));
	}

	// Grabs the item and drags it onto the target; only a draggable item gets there and meets it.
	protected static void Drop (string item, string target)
	{
		GameObject go = Obj (item), to = Obj (target);
		Input.mousePosition = go.transform.position;
		Player.MouseDown (go);
		Player.MouseDrag (go, to.transform.position);
		if (go.GetComponent<Drag> () != null)
			Player.Touch (go, to);
		Player.MouseUp (go);
	}

	// The largest value seen over the frames of that much game time.
	protected static float RunMax (float seconds, Func<float> value)
	{
		float max = value ();
		for (int n = (int)Math.Round (seconds * Player.FramesPerSecond); n > 0; n--) {
			Player.Frame ();
			max = Math.Max (max, value ());
		}
		return max;
	}

	// The next button is enabled and shown; its click loads the loading scene, and that opens the
	// scene numbered SceneNumber.
	protected static void Next (int number, string button = "nextBtn")
	{
		Assert.True (Enabled (button));
		Assert.True (Shown (button));
		Click (button);
		Assert.False (Enabled (button));
		Player.Run (1);
		Assert.Equal ("LoadingScene", Player.Loads[^1]);
		Add<LoadingScene> ("loading");
		Player.Frame ();
		Assert.Equal (number, Player.Loads[^1]);
	}
}
