/*
 * Runs one step of a sequence where the train and conveyor must run before the texture machine,
 * and the machine before moving on. Start disables later buttons, so the routines unlock each
 * other. trainOnBtn starts the belt and bolts and unlocks trainCloseBtn. trainCloseBtn stops them,
 * lowers the machine and unlocks machineOnBtn. machineOnBtn shows the texture and chains into
 * workDone, which reveals nextBtn. showNextScene leaves for LoadingScene. All state lives in scene
 * objects looked up by name on each call.
 */
using UnityEngine;
using System.Collections;

public class textureScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// trainOnBtn is left enabled, so it is the only usable button of these four when the scene
		// opens.
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BOTTOM);
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
	}

	IEnumerator machineOnBtn ()
	{
		GameObject.Find ("hit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer> ().enabled = false;
		// Tilts the lever to local z -32 over 1 s while the machine shakes in a ping-pong loop for
		// the same second.
		iTween.RotateTo (GameObject.Find ("machineOnBtn"), iTween.Hash  ("z",-32f, "time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("stampingMachine").GetComponent<AudioSource> ().Play();
		iTween.ShakeRotation (GameObject.Find ("textureMachine"), iTween.Hash  ("z",-1f, "time",1f,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		
		yield return new WaitForSeconds (1f);
		// The texture sprite becomes visible only after the 1 s press animation finishes.
		GameObject.Find ("texture").GetComponent<SpriteRenderer> ().enabled = true;
		iTween.RotateTo (GameObject.Find ("machineOnBtn"), iTween.Hash  ("z",0f, "time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.ShakeRotation (GameObject.Find ("textureMachine"), iTween.Hash  ("z",0f, "time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
		// Waits 2 s so the returning lever and the shake settle before the machine lifts away.
		yield return new WaitForSeconds (2f);
		GameObject.Find ("Gud").GetComponent<ParticleSystem> ().Play ();
		// Raises the machine to local y 6.22, undoing the lowering to 2.1 done in trainCloseBtn.
		iTween.MoveTo (GameObject.Find ("textureMachine"), iTween.Hash  ("y",6.22f, "time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
		StartCoroutine (workDone());
	}

	IEnumerator workDone ()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play();
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem> ().Play ();
		// nextBtn has been disabled since Start, so this is the first point the player can leave
		// the scene.
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer> ().enabled = true;
		// The ping-pong loop pulses the button between its scale and 1.2 until the scene changes.
		iTween.ScaleTo (GameObject.Find ("nextBtn"), iTween.Hash  ("y",1.2f,"x",1.2f, "time",1f,"easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}

	IEnumerator trainOnBtn ()
	{
		GameObject.Find ("trainHit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("conveyBelt").GetComponent<AudioSource> ().Play();
		// Disabled at once so a second press cannot restart the belt while it is running.
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = true;
		iTween.MoveTo (GameObject.Find ("cuttedPiece"), iTween.Hash  ("x",0.33f, "time",2f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (2f);
		// Enabled only after the 2 s wait, when cuttedPiece has finished its 2 s move to local x
		// 0.33.
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = true;

	}

	void trainCloseBtn ()
	{
		GameObject.Find ("trainHit").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("conveyBelt").GetComponent<AudioSource> ().Stop();
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("bolts").GetComponent<Animator> ().enabled = false;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("hand").GetComponent<SpriteRenderer> ().enabled = false;
		// Lowers the machine to local y 2.1 and then enables machineOnBtn, so pressing stays
		// impossible until the belt is stopped.
		iTween.MoveTo (GameObject.Find ("textureMachine"), iTween.Hash  ("y",2.1f, "time",1f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer> ().enabled = true;
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton> ().enabled = true;
	}

	IEnumerator showNextScene ()
	{
		// Disabled first so repeated clicks during the 0.8 s wait cannot start another load.
		GameObject.Find ("nextBtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play();
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 6;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
