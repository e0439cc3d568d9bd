/*
 * Handles a drop target. When an item named in the branches below enters the trigger of the object
 * named "basket", it is counted in GameManager.Instance.garageItemsCount, locked in place and
 * tweened into a fixed slot. Update polls that shared counter every frame. Once the counter
 * reaches 8, Update starts the completion coroutine and resets the counter. Each of the eight item
 * branches adds one, so the level completes after all eight named items land, as long as each one
 * enters only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class basketScript : MonoBehaviour {

	public AudioSource dragSound;
	public AudioSource workDoneSound;

	void Start () {
	
	}

	void OnTriggerEnter (Collider col) {

		// The drag sound plays on every trigger entry, even for objects that match none of the
		// names below, because it runs before any check.
		Debug.Log ("Hello");
		dragSound.Play ();

		// Only the object named "basket" accepts items; any other object carrying this component
		// plays the sound and does nothing else.
		if (gameObject.transform.gameObject.name == "basket") {
			// Every branch repeats the same steps and differs only in the item name, final scale
			// and slot position. Example: cap1 shrinks to local scale 0.5 and moves to local
			// position (-1.06, -1.33), both over 1 s.
			if (col.gameObject.name == "cap1") {
				GameManager.Instance.garageItemsCount++;
				// Running tweens on the item are stopped first, so earlier movement doesn't
				// compete with the scale and move tweens started below.
				iTween.Stop (GameObject.Find ("cap1"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("cap1"), iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				// Removing Drag and disabling the collider stop the item from being dragged again
				// or re-entering the trigger, either of which would add to the counter a second
				// time.
				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("cap1"), iTween.Hash ("x", -1.06f, "y", -1.33f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "cap2") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("cap2"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("cap2"), iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("cap2"), iTween.Hash ("x", -1.52f, "y", -1.33f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "sheet1") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("sheet1"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("sheet1"), iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("sheet1"), iTween.Hash ("x", -1.54f, "y", -1.29f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "sheet2") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("sheet2"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("sheet2"), iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("sheet2"), iTween.Hash ("x", -1.54f, "y", -1.15f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "blackShape1") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("blackShape1"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("blackShape1"), iTween.Hash ("x", 0.6f, "y", 0.6f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("blackShape1"), iTween.Hash ("x", -0.82f, "y", -1.02f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "blackShape2") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("blackShape2"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("blackShape2"), iTween.Hash ("x", 0.6f, "y", 0.6f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("blackShape2"), iTween.Hash ("x", -1.30f, "y", -0.95f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "ribbon1") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("ribbon1"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("ribbon1"), iTween.Hash ("x", 0.7f, "y", 0.7, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("ribbon1"), iTween.Hash ("x", -1.40f, "y", -0.95f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
			if (col.gameObject.name == "ribbon2") {
				GameManager.Instance.garageItemsCount++;
				iTween.Stop (GameObject.Find ("ribbon2"));
				GameObject.Find ("basketParticles").GetComponent<ParticleSystem> ().Play ();

				iTween.ScaleTo (GameObject.Find ("ribbon2"), iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

				Destroy (col.gameObject.GetComponent<Drag> ());

				col.gameObject.GetComponent <BoxCollider> ().enabled = false;

				iTween.MoveTo (GameObject.Find ("ribbon2"), iTween.Hash ("x", -1.96f, "y", -0.94f, "time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The exact match with 8 ties completion to the eight item branches. Resetting to 0
		// straight away keeps the coroutine from being started again on the next frame.
		if (GameManager.Instance.garageItemsCount == 8) {
			StartCoroutine (workDone ());
			GameManager.Instance.garageItemsCount = 0;
		}
	}
	/// <summary>
	/// Its effects begin 0.5 s after the count reached 8, while the last item's 1 s tweens are
	/// still running.
	/// </summary>
	IEnumerator workDone () 
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem> ().Play ();
		// nextBtn is switched on through both its tk2dButton and its SpriteRenderer, so it becomes
		// clickable and visible together.
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().enabled = true;

		// Pulses nextBtn between its current local scale and 1.2 in a ping-pong loop that is never
		// stopped here.
		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash ("y", 1.2f, "x", 1.2f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));

	}

}
