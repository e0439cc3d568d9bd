/*
 * Plays a shape-making sequence each time a sheet named sheet1 to sheet4 enters this trigger.
 * Every branch locks the arriving sheet, animates it through the machine and brings the matching
 * anaar object into place. The branches for sheets 1 to 3 then roll the next sheet in, give it a
 * Drag component and shift shapesLine along. The sheet4 branch ends by starting workDone, which
 * reveals nextBtn. The three AudioSource fields are set in the Inspector and shared by all
 * branches.
 */
using UnityEngine;
using System.Collections;

public class shapeMakingCollider : MonoBehaviour {

	/// <summary>
	/// Played at the start of every trigger entry, whatever collider entered.
	/// </summary>
	public AudioSource draggingSound;
	/// <summary>
	/// Played only while a train-wheel Animator is enabled and stopped when it is disabled again.
	/// </summary>
	public AudioSource machineSound;
	/// <summary>
	/// Played only at the end of the sheet4 branch.
	/// </summary>
	public AudioSource workDoneSound;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Unity runs a trigger message declared as IEnumerator as a coroutine, so the waits below
	/// pause only this sequence. The hand moves and rotates on every entry, before the name checks.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		iTween.MoveTo (GameObject.Find ("machineHand"), iTween.Hash ("x", -2.28f, "y", 2.41f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		// Turning the Animator off stops its animation on the hand while iTween moves it.
		GameObject.Find ("machineHand").GetComponent<Animator> ().enabled = false;
		iTween.RotateTo (GameObject.Find ("machineHand"), iTween.Hash ("z", 80f, "time", 1, "easetype", iTween.EaseType.linear, "islocal", true));
		draggingSound.Play ();
		// Only the four sheet names trigger a branch; any other collider just moves the hand and
		// plays the dragging sound.
		if (col.gameObject.name == "sheet1") {
			GameObject.Find ("particles1").GetComponent<ParticleSystem> ().Play ();
			// Stops the pulsing scale loop the sheet was given when it was offered, then settles
			// it at scale 1.
			iTween.Stop (GameObject.Find ("sheet1"));
			iTween.ScaleTo (GameObject.Find ("sheet1"), iTween.Hash ("x", 1f, "y", 1f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			// Removing Drag and disabling the BoxCollider takes the sheet out of the player's
			// control and keeps it from entering the trigger again and restarting this branch.
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			iTween.MoveTo (GameObject.Find ("sheet1"), iTween.Hash ("x", -3.05f, "y", 2.04f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			// The 1.5 s wait is shorter than the 2 s move, so the following move to (0.68, 1.28)
			// and the shrink to scale 0 start while it still has 0.5 s to run.
			yield return new WaitForSeconds (1.5f);
			iTween.MoveTo (GameObject.Find ("sheet1"), iTween.Hash ("x", 0.68f, "y", 1.28f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (GameObject.Find ("sheet1"), iTween.Hash ("x", 0f, "y", 0f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.8f);
			// Sorting order 22 draws the sheet in front while it pops back to full size in 0.1 s
			// and then bobs toward local y 2.75.
			GameObject.Find ("sheet1").GetComponent<SpriteRenderer>().sortingOrder=22;
			iTween.ScaleTo (GameObject.Find ("sheet1"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find ("sheet1"), iTween.Hash ("y", 2.75f, "speed",100f, "easetype", iTween.EaseType.linear, 
			                                                              "looptype", iTween.LoopType.pingPong, "islocal", true));
			yield return new WaitForSeconds(3);
			// After 3 s of bobbing, sorting order -1 sends the sheet behind other sprites as
			// particles2 plays.
			GameObject.Find ("sheet1").GetComponent<SpriteRenderer>().sortingOrder=-1;
			GameObject.Find ("particles2").GetComponent<ParticleSystem> ().Play ();
			// anaar1 slides to (2.93, -0.81) over 5 s and rotates to z 0 over 4 s; the 5 s wait
			// lets both finish.
			iTween.MoveTo (GameObject.Find ("anaar1"), iTween.Hash ("x", 2.93f, "y", -0.81f, "time", 5, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo (GameObject.Find ("anaar1"), iTween.Hash ("z", 0f, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (5);
			machineSound.Play();
			// The next sheet rolls in to x -3.58 over 2 s while trainWheels1 animates and
			// machineSound plays; both stop when the 2 s wait ends.
			iTween.MoveTo(GameObject.Find("sheet2"),iTween.Hash("x",-3.58f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("trainWheels1").GetComponent<Animator> ().enabled = true;
			yield return new WaitForSeconds(2);
			GameObject.Find ("trainWheels1").GetComponent<Animator> ().enabled = false;
			machineSound.Stop();
			// The pulse between scale 1 and 1.1 marks sheet2 as ready. The added Drag makes it
			// movable so it can be brought to this trigger, and the iTween.Stop at the start of
			// its branch ends the pulse.
			iTween.ScaleTo(GameObject.Find("sheet2"),iTween.Hash("x",1.1f,"y",1.1f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,
			                                                            "islocal",true));
			GameObject.Find("sheet2").AddComponent<Drag>();
			yield return new WaitForSeconds(3);
			// Parenting anaar1 to shapesLine makes it travel with the line, which moves to local x
			// 13.22 over 2 s while trainWheels animates.
			GameObject.Find("anaar1").transform.parent=GameObject.Find("shapesLine").transform;
			iTween.MoveTo(GameObject.Find("shapesLine"),iTween.Hash("x",13.22f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("trainWheels").GetComponent<Animator> ().enabled = true;
			machineSound.Play();
			yield return new WaitForSeconds(2);
			GameObject.Find ("trainWheels").GetComponent<Animator> ().enabled = false;
			machineSound.Stop();
		}

// Same sequence for sheet2, using anaar2, bringing in sheet3, pausing 5 s instead of 3 before the
// line moves, and sending shapesLine to x 14.67.
if (col.gameObject.name == "sheet2") {
			GameObject.Find ("particles1").GetComponent<ParticleSystem> ().Play ();
			iTween.Stop (GameObject.Find ("sheet2"));
			iTween.ScaleTo (GameObject.Find ("sheet2"), iTween.Hash ("x", 1f, "y", 1f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			iTween.MoveTo (GameObject.Find ("sheet2"), iTween.Hash ("x", -3.05f, "y", 2.04f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.5f);
			iTween.MoveTo (GameObject.Find ("sheet2"), iTween.Hash ("x", 0.68f, "y", 1.28f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (GameObject.Find ("sheet2"), iTween.Hash ("x", 0f, "y", 0f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.8f);
			GameObject.Find ("sheet2").GetComponent<SpriteRenderer>().sortingOrder=22;
			iTween.ScaleTo (GameObject.Find ("sheet2"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find ("sheet2"), iTween.Hash ("y", 2.75f, "speed",100f, "easetype", iTween.EaseType.linear, 
			                                                         "looptype", iTween.LoopType.pingPong, "islocal", true));
			yield return new WaitForSeconds(3);
			GameObject.Find ("sheet2").GetComponent<SpriteRenderer>().sortingOrder=-1;
			GameObject.Find ("particles2").GetComponent<ParticleSystem> ().Play ();
			iTween.MoveTo (GameObject.Find ("anaar2"), iTween.Hash ("x", 2.93f, "y", -0.81f, "time", 5, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo (GameObject.Find ("anaar2"), iTween.Hash ("z", 0f, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (5);
			machineSound.Play();
			iTween.MoveTo(GameObject.Find("sheet3"),iTween.Hash("x",-3.58f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("trainWheels1").GetComponent<Animator> ().enabled = true;
			yield return new WaitForSeconds(2);
			GameObject.Find ("trainWheels1").GetComponent<Animator> ().enabled = false;
			machineSound.Stop();
			iTween.ScaleTo(GameObject.Find("sheet3"),iTween.Hash("x",1.1f,"y",1.1f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,
			                                                            "islocal",true));
			GameObject.Find("sheet3").AddComponent<Drag>();
			yield return new WaitForSeconds(5);
			GameObject.Find("anaar2").transform.parent=GameObject.Find("shapesLine").transform;
			iTween.MoveTo(GameObject.Find("shapesLine"),iTween.Hash("x",14.67f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("trainWheels").GetComponent<Animator> ().enabled = true;
			machineSound.Play();
			yield return new WaitForSeconds(2);
			GameObject.Find ("trainWheels").GetComponent<Animator> ().enabled = false;
			machineSound.Stop();
		}

		// Same sequence for sheet3, using anaar3 and bringing in sheet4; shapesLine goes to x
		// 16.02, so the line advances 1.45 and then 1.35 across the three branches.
		if (col.gameObject.name == "sheet3") {
			GameObject.Find ("particles1").GetComponent<ParticleSystem> ().Play ();
			iTween.Stop (GameObject.Find ("sheet3"));
			iTween.ScaleTo (GameObject.Find ("sheet3"), iTween.Hash ("x", 1f, "y", 1f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			iTween.MoveTo (GameObject.Find ("sheet3"), iTween.Hash ("x", -3.05f, "y", 2.04f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.5f);
			iTween.MoveTo (GameObject.Find ("sheet3"), iTween.Hash ("x", 0.68f, "y", 1.28f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (GameObject.Find ("sheet3"), iTween.Hash ("x", 0f, "y", 0f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.8f);
			GameObject.Find ("sheet3").GetComponent<SpriteRenderer>().sortingOrder=22;
			iTween.ScaleTo (GameObject.Find ("sheet3"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find ("sheet3"), iTween.Hash ("y", 2.75f, "speed",100f, "easetype", iTween.EaseType.linear, 
			                                                         "looptype", iTween.LoopType.pingPong, "islocal", true));
			yield return new WaitForSeconds(3);
			GameObject.Find ("sheet3").GetComponent<SpriteRenderer>().sortingOrder=-1;
			GameObject.Find ("particles2").GetComponent<ParticleSystem> ().Play ();
			iTween.MoveTo (GameObject.Find ("anaar3"), iTween.Hash ("x", 2.93f, "y", -0.81f, "time", 5, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.RotateTo (GameObject.Find ("anaar3"), iTween.Hash ("z", 0f, "time", 4, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (5);
			machineSound.Play();
			iTween.MoveTo(GameObject.Find("sheet4"),iTween.Hash("x",-3.58f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("trainWheels1").GetComponent<Animator> ().enabled = true;
			yield return new WaitForSeconds(2);
			GameObject.Find ("trainWheels1").GetComponent<Animator> ().enabled = false;
			machineSound.Stop();
			iTween.ScaleTo(GameObject.Find("sheet4"),iTween.Hash("x",1.1f,"y",1.1f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,
			                                                            "islocal",true));
			GameObject.Find("sheet4").AddComponent<Drag>();
			yield return new WaitForSeconds(3);
			GameObject.Find("anaar3").transform.parent=GameObject.Find("shapesLine").transform;
			iTween.MoveTo(GameObject.Find("shapesLine"),iTween.Hash("x",16.02f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find ("trainWheels").GetComponent<Animator> ().enabled = true;
			machineSound.Play();
			yield return new WaitForSeconds(2);
			GameObject.Find ("trainWheels").GetComponent<Animator> ().enabled = false;
			machineSound.Stop();
		}
		// Last sheet: no next sheet comes in and shapesLine does not move. anaar4 moves only on
		// local y, to -0.81 over 5 s. After 3 s the hand drops to sorting order -1, and the finish
		// sound and workDone follow.
		if (col.gameObject.name == "sheet4") {
			GameObject.Find ("particles1").GetComponent<ParticleSystem> ().Play ();
			iTween.Stop (GameObject.Find ("sheet4"));
			iTween.ScaleTo (GameObject.Find ("sheet4"), iTween.Hash ("x", 1f, "y", 1f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			Destroy(col.gameObject.GetComponent<Drag>());
			col.gameObject.GetComponent<BoxCollider>().enabled=false;
			iTween.MoveTo (GameObject.Find ("sheet4"), iTween.Hash ("x", -3.05f, "y", 2.04f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.5f);
			iTween.MoveTo (GameObject.Find ("sheet4"), iTween.Hash ("x", 0.68f, "y", 1.28f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			iTween.ScaleTo (GameObject.Find ("sheet4"), iTween.Hash ("x", 0f, "y", 0f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds (1.8f);
			GameObject.Find ("sheet4").GetComponent<SpriteRenderer>().sortingOrder=22;
			iTween.ScaleTo (GameObject.Find ("sheet4"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
			
			yield return new WaitForSeconds (0.5f);
			iTween.MoveTo (GameObject.Find ("sheet4"), iTween.Hash ("y", 2.75f, "speed",100f, "easetype", iTween.EaseType.linear, 
			                                                         "looptype", iTween.LoopType.pingPong, "islocal", true));
			yield return new WaitForSeconds(3);
			GameObject.Find ("particles2").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("sheet4").GetComponent<SpriteRenderer>().sortingOrder=-1;
			iTween.MoveTo (GameObject.Find ("anaar4"), iTween.Hash ("y", -0.81f, "time", 5, "easetype", iTween.EaseType.linear, "islocal", true));
			yield return new WaitForSeconds(3);
			GameObject.Find ("machineHand").GetComponent<SpriteRenderer>().sortingOrder=-1;
			workDoneSound.Play();
			StartCoroutine(workDone());
			}
		}
	/// <summary>
	/// After 0.5 s, plays the finish effects and makes nextBtn visible, clickable and pulsing
	/// between scale 1 and 1.2.
	/// </summary>
	IEnumerator workDone()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("particle").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer>().enabled=true;
		iTween.ScaleTo(GameObject.Find("nextBtn"),iTween.Hash("y",1.2f,"x",1.2f,"time",1,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,
		                                                       "islocal",true));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
