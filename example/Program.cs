// The start. The game's first scene is the main page; this does the engine's part and no more: it lays
// out the main page's scripted objects, plays it, clicks Play, lays out the loading scene when the load
// asks for it, plays that, and prints what happened, read from the objects.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static void Main ()
	{
		GameObject music = new GameObject ("bgSound");
		music.AddComponent<AudioSource> ();
		music.AddComponent<BgSoundScript> ();
		GameObject page = new GameObject ("mainPage");
		page.AddComponent<mainPageScript> ();
		tk2dButton play = GameObject.Find ("playButton").GetComponent<tk2dButton> ();
		play.target = page;
		play.method = "showNextScene";

		// The scene's sprites start as placeholders; the demo loop hides all three packed diapers at the
		// end of its first pass (16 s), so the second pass shows them being packed one by one.
		float played = 0;
		foreach (float at in new[] { 17f, 19.5f, 24.5f, 29.5f }) {
			Player.Run (at - played);
			played = at;
			string[] packed = Enumerable.Range (1, 3).Select (i => "packedDiaper" + i)
				.Where (name => GameObject.Find (name).GetComponent<SpriteRenderer> ().enabled).ToArray ();
			Console.WriteLine ($"at {at} s, packed diapers shown: " + (packed.Length == 0 ? "none" : string.Join (", ", packed)));
		}
		Console.WriteLine ("music playing: " + music.GetComponent<AudioSource> ().isPlaying);
		Console.WriteLine ("banner: " + DorbeVan.Banner);

		Player.Click (play.gameObject);
		Player.Run (1);
		Console.WriteLine ("scene asked for: " + Player.Loads.Last () + ", SceneNumber " + LoadingScene.SceneNumber);

		new GameObject ("loading").AddComponent<LoadingScene> ();
		Player.Frame ();
		Console.WriteLine ("the loading scene opened build index " + Player.Loads.Last ());
		Console.WriteLine ("music still playing: " + music.GetComponent<AudioSource> ().isPlaying);
	}
}
