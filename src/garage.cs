/*
 * Sets up a scene whose next button starts disabled, clears the shared garageItemsCount, and
 * pulses two of each item object, cap, sheet, blackShape and ribbon, to draw the eye.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class garage : MonoBehaviour {
	public AudioSource playBtnSound;
	// Use this for initialization
	void Start () {
		IrfanAli.HideAddBanner();
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameManager.Instance.garageItemsCount = 0;
		// Names are built as base name plus 1 or 2, so the scene must contain exactly those
		// objects or Find returns null.
		for (int i = 1; i <= 2; i++) {
			iTween.ScaleTo (GameObject.Find ("cap"+i), iTween.Hash ("x", 0.6f, "y", 0.6f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong,  "islocal", true));
			iTween.ScaleTo (GameObject.Find ("sheet"+i), iTween.Hash ("x", 0.9f, "y", 0.9f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong,  "islocal", true));
			iTween.ScaleTo (GameObject.Find ("blackShape"+i), iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong,  "islocal", true));
			iTween.ScaleTo (GameObject.Find ("ribbon"+i), iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 1f, "easetype", iTween.EaseType.linear,"looptype", iTween.LoopType.pingPong,  "islocal", true));
		}
	}

	/// <summary>
	/// Disables the button first so repeated taps cannot queue another load.
	/// </summary>
	IEnumerator showNextScene()    
	{		
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("LoadingScene");
		// The loading scene is told to go on to scene 2.
		LoadingScene.SceneNumber = 2;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
