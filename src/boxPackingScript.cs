/*
 * Drives a packing sequence. A belt toggle moves three bouquets along x one at a time, and each is
 * made draggable when the belt stops. Two flap steps then close the box and reveal a next button.
 * The field count picks which bouquet the current belt run handles; trainOnBtn reads it and
 * trainOffBtn advances it, so those two calls must alternate. Buttons are mostly shown and hidden
 * by swapping sortingOrder, -1 to push back and 100 or more to bring forward, rather than by
 * toggling renderers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class boxPackingScript : MonoBehaviour {


	/// <summary>
	/// Index of the bouquet to handle next: 0, 1 and 2 map to bouquet1 to bouquet3, and the index
	/// wraps back to 0 after the third.
	/// </summary>
	public int count;
	public AudioSource clickingSound;
	public AudioSource conveyBelt;
	public AudioSource goToNext;

	public Sprite[] flowers_arr;

	void Start () {

		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;

		GameManager.Instance.packingBoxCount = 0;

		// All four flap buttons start disabled; side1Close is what enables side2 and side4.
		for (int i = 1; i <= 4; i++) {

			GameObject.Find ("side" + i).GetComponent<tk2dButton> ().enabled = false;
		}

		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BOTTOMCENTER);
		count = 0;
	}

	/// <summary>
	/// Starts one belt run. The on button is disabled and pushed behind, the close button is
	/// brought forward, and the bouquet chosen by count slides to local x -3.06 at speed 2. count
	/// is only read here.
	/// </summary>
	IEnumerator trainOnBtn()
	{
		conveyBelt.Play ();
		clickingSound.Play ();
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;

		if (count == 0) 
		{
			iTween.MoveTo (GameObject.Find ("bouquet1"), iTween.Hash ("x", -3.06f, "speed", 2, "easetype", iTween.EaseType.linear, "islocal", true));
		}
		if (count == 1) 
		{
			iTween.MoveTo (GameObject.Find ("bouquet2"), iTween.Hash ("x", -3.06f, "speed", 2, "easetype", iTween.EaseType.linear, "islocal", true));
		}
		if (count == 2) 
		{
			iTween.MoveTo (GameObject.Find ("bouquet3"), iTween.Hash ("x", -3.06f, "speed", 2, "easetype", iTween.EaseType.linear, "islocal", true));
		}

		// The close button stays disabled for 2 s, so the belt can't be stopped straight after it
		// starts.
		yield return new WaitForSeconds (2);
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = 100;
	
	}

	/// <summary>
	/// Ends a belt run. It hands the bouquet just moved to the player by adding Drag, then advances
	/// count. Example: with count 2, bouquet3 gets Drag and count returns to 0, so the next run
	/// moves bouquet1 again.
	/// </summary>
	void trainOffBtn ()
	{
		// The hand sprite is shown and ping-pongs toward local (-3.13, 0.3) as a drag hint.
		iTween.MoveTo (GameObject.Find ("hand"), iTween.Hash ("y", 0.3f, "x", -3.13f, "time", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;

		conveyBelt.Stop ();
		clickingSound.Play ();
		GameObject.Find ("trainParticles").GetComponent<ParticleSystem> ().Play ();

		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().sortingOrder = 100;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("detectingHand").GetComponent<SpriteRenderer> ().sortingOrder = -1;

		if (count == 0) 
		{
			GameObject.Find ("bouquet1").AddComponent<Drag> ();
			count++;
		}
		else if (count == 1) 
		{
			GameObject.Find ("bouquet2").AddComponent<Drag> ();
			count++;
		}
		else if (count == 2) 
		{
			GameObject.Find ("bouquet3").AddComponent<Drag> ();
			count = 0;
		}
		
	}

	/// <summary>
	/// First flap step: hides side1 and side3, shows side11 and side22, and enables the side2 and
	/// side4 buttons that Start disabled. The second step's buttons only become active here.
	/// </summary>
	void side1Close ()
	{
		clickingSound.Play ();
		GameObject.Find ("side1Hand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find ("side2Hand").GetComponent<SpriteRenderer>().sortingOrder = 150;

		GameObject.Find ("side1").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("side3").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("side1").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side3").GetComponent<SpriteRenderer> ().sortingOrder = -1;

		GameObject.Find ("side11").GetComponent <SpriteRenderer> ().enabled = true;
		GameObject.Find ("side22").GetComponent <SpriteRenderer> ().enabled = true;

		GameObject.Find ("side2").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("side4").GetComponent<tk2dButton> ().enabled = true;
	}


	/// <summary>
	/// Second flap step: pushes the flaps, the three bouquets, insideBox, side11 and side22 behind
	/// at sortingOrder -1. It then enables box1's renderer and reveals a pulsing nextBtn at
	/// sortingOrder 550, above everything else.
	/// </summary>
	void side2Close ()
	{
		clickingSound.Play ();
		GameObject.Find ("side2Hand").GetComponent<SpriteRenderer>().sortingOrder = -1;

		GameObject.Find ("side2").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("side4").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("boxParticles").GetComponent<ParticleSystem> ().Play ();

		for (int i = 1; i <= 4; i++) 
		{
				GameObject.Find ("side" + i).GetComponent<SpriteRenderer> ().sortingOrder = -1;
		}

		for (int j = 1; j <= 3; j++) 
		{
			GameObject.Find ("bouquet" + j).GetComponent<SpriteRenderer> ().sortingOrder = -1;
		}

		GameObject.Find ("insideBox").GetComponent<SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side11").GetComponent <SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("side22").GetComponent <SpriteRenderer> ().sortingOrder = -1;
		GameObject.Find ("box1").GetComponent <SpriteRenderer> ().enabled = true;

		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("okayParticles2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().sortingOrder = 550;

		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("x", 1.2f, "y", 1.2f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
	}
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// nextBtn is disabled before the 0.8 s wait so extra taps can't start another load. The scene
	/// number passed on to LoadingScene is 16.
	/// </summary>
	IEnumerator showNextScene()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 16;
	}


}
