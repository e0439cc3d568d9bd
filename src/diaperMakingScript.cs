/*
 * Drives a four-stage build sequence in which each stage's coroutine disables its own button,
 * animates its machine with iTween and then reveals the hand hint for the next stage, so the
 * stages can only run in order: belt, texture machine, elastic machine, strip machine, then the
 * next button. Progress is kept only in which buttons, sprites and animators are enabled, not in
 * any field. Every object is looked up by name with GameObject.Find on each use, so renaming a
 * scene object breaks the step that touches it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class diaperMakingScript : MonoBehaviour {

	/// <summary>
	/// Image components whose fillAmount elasticOnBtn animates from 0 upward to draw the two
	/// elastics.
	/// </summary>
	public GameObject leftElastic;
	public GameObject rightElastic;
	// Use this for initialization
	void Start () {
		// Forces a 3:2 view whatever the screen shape, so the fixed local positions used by the
		// tweens below line up.
		Camera.main.aspect = 1.5f;
		// The close button and bolt animation stay off until the belt is started, the machine
		// button until it is stopped, and the next button until workDone, so nothing can be skipped.
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		IrfanAli.ShowAddBanner (IrfanAli.IrfanAdPostion.Bottom_Right);
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
	}

	/// <summary>
	/// Becomes usable only after trainCloseBtn lowers the texture machine and enables this button.
	/// Takes about four seconds before the elastic stage is offered.
	/// </summary>
	IEnumerator machineOnBtn()
	{
		GameObject.Find("hit").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();		
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer> ().enabled = false;
		// The drop to local y 2.79 and the shake both last one second; the shake keeps going until
		// the zero-amount shake replaces it two seconds later.
		iTween.MoveTo (GameObject.Find ("textureMachine"), iTween.Hash ("y", 2.79f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));
		iTween.ShakeRotation (GameObject.Find ("textureMachine"), iTween.Hash ("z", -0.5f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,  "islocal", true));
		yield return new WaitForSeconds (1f);
		GameObject.Find ("machineSound").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2f);
		// The texture machine goes back up to local y 7.35 three seconds after this coroutine
		// started.
		iTween.ShakeRotation (GameObject.Find ("textureMachine"), iTween.Hash ("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));
		iTween.MoveTo (GameObject.Find ("textureMachine"), iTween.Hash ("y", 7.35f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));
		GameObject.Find ("machineSound").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (1f);
		// The elastic machine drops into view only after the texture machine has had its second to
		// rise, so the two never overlap.
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("y", 3.14f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		GameObject.Find ("elasticHand").GetComponent<SpriteRenderer> ().enabled = true;

	}

	/// <summary>
	/// Stamps the left elastic, shifts the machine sideways to x -1.71, then stamps the right one,
	/// refilling the press sound around each fill.
	/// </summary>
	IEnumerator elasticOnBtn()    
	{
		GameObject.Find ("pressingPamperSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("elasticOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("elasticHand").GetComponent<SpriteRenderer> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("y", 1.3f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("y", 2.63f, "time", 3f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		// About a hundred 0.01 steps; WaitForSeconds(0.0001f) still waits at least one frame, so
		// the fill speed follows the frame rate rather than the 3-second tween running beside it.
		for (float i = 0; i <= 1; i += 0.01f) {
			leftElastic.gameObject.GetComponent<Image> ().fillAmount = i;
			yield return new WaitForSeconds (0.0001f);
		}		
		GameObject.Find ("pressingPamperSound").GetComponent<AudioSource> ().Stop ();
		// Only x is tweened here, so the machine keeps the y of 2.63 it reached during the fill.
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("x", -1.71f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("y", 1.3f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		GameObject.Find ("pressingPamperSound").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("y", 2.63f, "time", 3f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		for (float i = 0; i <= 1; i += 0.01f) {
			rightElastic.gameObject.GetComponent<Image> ().fillAmount = i;
			yield return new WaitForSeconds (0.0001f);
		}		
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("pressingPamperSound").GetComponent<AudioSource> ().Stop ();
		// The elastic machine leaves while the strip machine arrives at y 4.71, handing over to
		// stripOnBtn.
		iTween.MoveTo (GameObject.Find ("elasticMachine"), iTween.Hash ("y", 6.07f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));
		iTween.MoveTo (GameObject.Find ("stripMachine"), iTween.Hash ("y", 4.71f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		GameObject.Find ("stripHand").GetComponent<SpriteRenderer> ().enabled = true;
	}

	/// <summary>
	/// Visits four positions in turn, left-right and low-high, and at each one waits a second,
	/// plays the strip sound and reveals the next of strip4, strip3, strip2, strip1. Each position
	/// takes two seconds, about nine in all.
	/// </summary>
	IEnumerator stripOnBtn()    
	{
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();	
		GameObject.Find("hit2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("stripOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("stripHand").GetComponent<SpriteRenderer> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("stripMachine"), iTween.Hash ("x", 1.83f, "y", 0.65f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		GameObject.Find ("stripSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("strip4").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("stripMachine"), iTween.Hash ("x", 1.75f, "y", 2.12f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		GameObject.Find ("stripSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("strip3").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("stripMachine"), iTween.Hash ("x", -1.57f, "y", 0.69f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		GameObject.Find ("stripSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("strip2").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("stripMachine"), iTween.Hash ("x", -1.42f, "y", 2.12f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (1f);
		GameObject.Find ("stripSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("strip1").GetComponent<SpriteRenderer> ().enabled = true;
		yield return new WaitForSeconds (1f);
		// Sends the machine off to the upper right at (3.44, 6.45) before the finish effects
		// start.
		iTween.MoveTo (GameObject.Find ("stripMachine"), iTween.Hash ("x", 3.44f, "y", 6.45f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
		// Started as a separate coroutine, so stripOnBtn ends here while workDone waits its own
		// half second.
		StartCoroutine (workDone());
	}

	IEnumerator workDone()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().enabled = true;
		// The next button keeps pulsing between its scale and 1.2 until the scene changes.
		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("y", 1.2f, "x", 1.2f, "time", 1f, "easetype", iTween.EaseType.linear ,"looptype", iTween.LoopType.pingPong, "islocal", true));
	
	}

	/// <summary>
	/// The on button is disabled at once so repeated taps cannot restart the belt. The close button
	/// becomes usable only after the two-second slide of cuttedPiece to local x -0.06 has finished.
	/// </summary>
	IEnumerator trainOnBtn()    
	{
		GameObject.Find ("trainHit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("conveyBelt").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;	
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("cuttedPiece"), iTween.Hash ("x", -0.06f, "time", 2f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		yield return new WaitForSeconds (2f);	
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;		
	}

	/// <summary>
	/// Stops the belt effects and sound, swaps the visible button back to the on sprite, and opens
	/// the texture-machine stage by moving that machine to y 4.93 and enabling machineOnBtn.
	/// </summary>
	void trainCloseBtn()
	{
		GameObject.Find("trainHit").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("conveyBelt").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("textureMachine"), iTween.Hash ("y", 4.93f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = true;
	}

	/// <summary>
	/// Disables nextBtn first so a second tap cannot start another load, then lets the click sound
	/// play for 0.8 s.
	/// </summary>
	IEnumerator showNextScene()    
	{		
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("LoadingScene");
		// Set right after LoadLevel; the switch finishes only at the end of the frame, so the
		// loading scene still sees 11.
		LoadingScene.SceneNumber = 11;
	}	
	// Update is called once per frame
	void Update () {
		
	}
}
