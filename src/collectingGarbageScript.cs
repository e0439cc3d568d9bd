/*
 * Runs a tractor scene. After the front trail opens, two loaded baskets become draggable. The
 * tractor is driven by scrolling the background between local x -8.15 and -36.7 with forward,
 * reverse and stop actions. Each drive starts an iTween move whose onComplete callback on this
 * object disables the button for the end reached and pulses the opposite one. Reaching the forward
 * end also plays the completion effects. Wheel animators and sorting orders switch to match the
 * direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collectingGarbageScript : MonoBehaviour {

	public AudioSource tractorSound;
	public AudioSource clickingSound;

	// Use this for initialization
	void Start () {
		GameManager.Instance.loadedCount = 0;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.TOPCENTER);

		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("Gud1").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Gud2").GetComponent<ParticleSystem> ().Stop ();

		// Both drive buttons and both wheel animators start off, so the tractor stays still until
		// something enables them.
		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;
	}

	/// <summary>
	/// Opens the front trail in steps: its button turns off at once, its collider after 0.2 s, then
	/// it slides to local y -1.22 over 1 s. Only after the second wait do loadedBasket1 and
	/// loadedBasket2 get Drag, so they can't be dragged while the trail is moving.
	/// </summary>
	IEnumerator openBtn ()
	{
		GameObject.Find ("dragging").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("frontTrail").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds(0.2f);

		GameObject.Find ("frontTrail").GetComponent <BoxCollider>().enabled = false;
		iTween.MoveTo (GameObject.Find ("frontTrail"), iTween.Hash ("y", -1.22f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds(1f);

		for (int i = 1; i <= 2; i++) 
		{
			GameObject.Find ("loadedBasket" + i).AddComponent<Drag> ();
		}

		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("y", -1.7f, "x", 0.49f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

	}

	void farwordMovement ()
	{
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();
		tractorSound.Play ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = true;

		// Sorting 15 puts wheel set 1 in front of set 2 at 14 while driving forward;
		// reverseMovement swaps them.
		GameObject.Find ("frontWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("backWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;

		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = true;

		iTween.ScaleTo (GameObject.Find ("tractorFarwordBtn"), iTween.Hash ("x", 1f, "y", 1f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));

		// At speed 3, the full run from -8.15 to -36.7 covers 28.55 units and takes about 9.5 s.
		// dissableNextBtn fires only if this move finishes.
		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash("x", -36.7f, "speed", 3f, "easetype", iTween.EaseType.linear, "onComplete", "dissableNextBtn", "onCompleteTarget", gameObject, "islocal", true));
	}

	void stopMovement ()
	{
		tractorSound.Stop ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;
		// Stopping the bg tween drops its pending onComplete, so neither end callback runs and the
		// buttons keep their current state.
		iTween.Stop (GameObject.Find ("bg"));
	}

	void reverseMovement ()
	{
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();
		tractorSound.Play ();
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("frontWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 14;

		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = true;
		iTween.ScaleTo (GameObject.Find ("tractorReverseBtn"), iTween.Hash ("x", 1f, "y", 1f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));


		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash("x", -8.15f, "speed", 3f, "easetype", iTween.EaseType.linear, "onComplete", "dissableBackBtn", "onCompleteTarget", gameObject, "islocal", true));
	}

	/// <summary>
	/// Forward end reached: the forward button turns off, the reverse button pulses, and the
	/// completion effects play. They play again on each return to this end.
	/// </summary>
	void dissableNextBtn ()
	{
		tractorSound.Stop ();
		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (GameObject.Find ("tractorReverseBtn"), iTween.Hash ("x", 1.12f, "y", 1.12f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;

		workDone ();
	}

	void workDone () 
	{
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().enabled = true;

		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("y", 1.2f, "x", 1.2f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}

	/// <summary>
	/// Reverse end reached: mirrors dissableNextBtn but without the completion effects.
	/// </summary>
	void dissableBackBtn ()
	{
		tractorSound.Stop ();
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (GameObject.Find ("tractorFarwordBtn"), iTween.Hash ("x", 1.12f, "y", 1.12f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// nextBtn is disabled before the 0.8 s wait so a second tap can't start another load. The
	/// scene number passed on is 14.
	/// </summary>
	IEnumerator showNextScene()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 14;
	}
}
