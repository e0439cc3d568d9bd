/*
 * Runs a tractor scene: the forward and reverse buttons scroll the background between local x
 * -8.15 and -48.38, and reaching the far end parks the tractor and lets the player open the
 * trailer and drag three boxes. The wheels1 and wheels2 animators and the sortingOrder swap
 * between the two wheel sets show which way it is driving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class drivingScript : MonoBehaviour {
	/// <summary>
	/// Started by each move and stopped by stopMovement, dissableBackBtn and the end of
	/// dissableNextBtn.
	/// </summary>
	public AudioSource tractorSound;
	public AudioSource clickingSound;
	// Use this for initialization
	void Start () {
		IrfanAli.ShowAddBanner(IrfanAli.IrfanAdPostion.Bottom_Center);
		// Clears the box count left over from an earlier visit; the truck finishes on exactly the third.
		GameManager.Instance.lastBoxCount = 0;

		GameObject.Find ("frontTrail").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("homeBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;	

	}

	void farwordMovement()
	{
		tractorSound.Play ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = true;		
		// Set 1 at 15 is drawn above set 2 at 14; reverseMovement swaps these.
		GameObject.Find ("frontWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("backWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = true;
		iTween.ScaleTo (GameObject.Find ("tractorFarwordBtn"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		// At speed 3 the trip from -8.15 to -48.38 covers 40.23 units, about 13.4 s; iTween then
		// calls dissableNextBtn on this object.
		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x",-48.38f,"speed",3f, "easetype", iTween.EaseType.linear, "onComplete", "dissableNextBtn", "onCompleteTarget", gameObject, "islocal", true));
	}

	/// <summary>
	/// Halts the background wherever it is; whichever button was tapped next starts a new tween
	/// from that spot.
	/// </summary>
	void stopMovement()
	{
		tractorSound.Stop ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;		
		iTween.Stop(GameObject.Find ("bg"));
	}

	void reverseMovement()
	{
		tractorSound.Play ();
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("frontWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel2").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 14;
		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = true;
		iTween.ScaleTo (GameObject.Find ("tractorReverseBtn"), iTween.Hash ("x", 1f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear,  "islocal", true));		
		// Ends at the starting x of -8.15 and calls dissableBackBtn there.
		iTween.MoveTo (GameObject.Find ("bg"), iTween.Hash ("x",-8.15f,"speed",3f, "easetype", iTween.EaseType.linear, "onComplete", "dissableBackBtn", "onCompleteTarget", gameObject, "islocal", true));
	}
		

	/// <summary>
	/// The 0.2 s wait lets the dragging sound begin before the trailer's collider is switched off
	/// and it slides down to y -1.22.
	/// </summary>
	IEnumerator openBtn()    
	{		
		GameObject.Find ("dragging").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("frontTrail").GetComponent<tk2dButton> ().enabled = false;
		yield return new WaitForSeconds (0.2f);
		GameObject.Find ("frontTrail").GetComponent<BoxCollider> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("frontTrail"), iTween.Hash ("y", -1.22f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));				
		yield return new WaitForSeconds (1f);
		// Adds the Drag component to myBox1, myBox2 and myBox3 only once the trailer is open, so
		// they cannot be dragged before.
		for (int i = 1; i <= 3; i++) {
			GameObject.Find ("myBox" + i).AddComponent<Drag> ();
		}
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("y", -1.28f, "x" ,-5.77f,"time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));		

	}

	/// <summary>
	/// Called when the forward trip ends: hides and disables both direction buttons, then runs the
	/// tractor to x -5.88 with both wheel sets turning for three seconds.
	/// </summary>
	IEnumerator dissableNextBtn()    
	{
		GameObject.Find ("tractorFarwordBtn").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("tractorReverseBtn").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("loadingParticles (1)").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("loadingParticles (2)").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("tractorFarwordBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = false;	
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = true;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = true;	
		GameObject.Find ("frontWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		GameObject.Find ("backWheel1").GetComponent<SpriteRenderer> ().sortingOrder = 15;
		iTween.MoveTo (GameObject.Find ("tractor"), iTween.Hash ("x", -5.88f, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
		yield return new WaitForSeconds (3f);		
		tractorSound.Stop ();
		GameObject.Find ("wheels1").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;			
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;
		// The trailer becomes tappable only after the tractor has stopped, which leads to openBtn.
		GameObject.Find ("frontTrail").GetComponent<tk2dButton> ().enabled = true;	
	}

	/// <summary>
	/// At the start point only forward is possible, so reverse is disabled and the forward button
	/// pulses between its scale and 1.12 as a hint.
	/// </summary>
	void dissableBackBtn()    
	{	
		tractorSound.Stop ();
		GameObject.Find ("tractorReverseBtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.ScaleTo (GameObject.Find ("tractorFarwordBtn"), iTween.Hash ("x", 1.12f, "y", 1.12f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));		
		GameObject.Find ("wheels2").GetComponent<Animator> ().enabled = false;
	}


	IEnumerator showNextScene()    
	{		
		GameObject.Find ("homeBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("LoadingScene");
		// Zero sends the loading scene back to scene 0.
		LoadingScene.SceneNumber = 0;
	}	
	// Update is called once per frame
	void Update () {
		
	}
}
