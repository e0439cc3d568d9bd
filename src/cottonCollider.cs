/*
 * Drives two stages of a cotton mini-game from trigger contacts. The same script sits on an object
 * named "sezer", which cuts cotton pieces, and on one named "sackFront", which collects them; it
 * picks its behavior by checking its own object's name. Both stages keep their progress in
 * counters on GameManager.Instance, which cottonCuttingScript zeroes at scene start. Cutting comes
 * first: when cottonCuttingCount reaches 11, doneCutting makes nine cotton pieces draggable and
 * shows the hand sprite. Collecting then counts drops into the sack in draggingCount, and at 8
 * workDone plays effects and reveals the next button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class cottonCollider : MonoBehaviour {
	void Start () {
	
	}
	void Update () {}
	/// <summary>
	/// Unity runs this trigger handler as a coroutine because it returns IEnumerator, so the waits
	/// in the sezer branch pause only this contact's sequence while the game keeps running. Every
	/// tag check below is an independent if, not else-if, and an object with none of the listed
	/// tags falls straight through to the count check at the end of its branch.
	/// </summary>
	IEnumerator OnTriggerEnter (Collider col)
	{
		// The clicking sound plays for anything entering the sack, before the tag is examined.
		// Tags plant1Cotton to plant3Cotton each count one drop, remove the piece's Drag
		// component, turn off its collider so it cannot trigger again, and tween it over one
		// second to a fixed local position for that tag; all pieces sharing a tag end at the same
		// spot, e.g. (-4.78, -2.21) for plant1.
		if (this.transform.gameObject.name == "sackFront")
		{
			GameObject.Find ("clickingSound").GetComponent<AudioSource>().Play();
			if (col.gameObject.tag == "plant1Cotton")
			{
				GameManager.Instance.draggingCount++;
				GameObject.Find ("basketGud").GetComponent<ParticleSystem>().Play();
				Destroy (col.gameObject.GetComponent <Drag>());
				col.gameObject.GetComponent <BoxCollider>().enabled = false;
				iTween.MoveTo (col.gameObject,iTween.Hash ("x",-4.78f,"y",-2.21f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
			}
			if (col.gameObject.tag == "plant2Cotton")
			{
				GameManager.Instance.draggingCount++;
				GameObject.Find ("basketGud").GetComponent<ParticleSystem>().Play();
				Destroy (col.gameObject.GetComponent <Drag>());
				col.gameObject.GetComponent <BoxCollider>().enabled = false;
				iTween.MoveTo (col.gameObject,iTween.Hash ("x",-4.18f,"y",-1.37f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
			}
			if (col.gameObject.tag == "plant3Cotton")
			{
				GameManager.Instance.draggingCount++;
				GameObject.Find ("basketGud").GetComponent<ParticleSystem>().Play();
				Destroy (col.gameObject.GetComponent <Drag>());
				col.gameObject.GetComponent <BoxCollider>().enabled = false;
				iTween.MoveTo (col.gameObject,iTween.Hash ("x",-2.41f,"y",-3.25f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
			}
			// plant4Cotton pieces give the particle effect and lose their collider, but they add
			// nothing to draggingCount and are not tweened, so they never move the sack toward
			// completion.
			if (col.gameObject.tag == "plant4Cotton")
			{
				GameObject.Find ("basketGud").GetComponent<ParticleSystem>().Play();
				col.gameObject.GetComponent <BoxCollider>().enabled = false;
			}
			// This runs after every entry, whatever its tag, and tests for exactly 8. The count
			// only grows by one per counted drop, so it cannot skip past 8; while it stays at 8,
			// any further entry starts workDone again.
			if (GameManager.Instance.draggingCount == 8)
			{
				StartCoroutine (workDone());
			}
		}
		// Each tag here plays its own particle object (Gud1 to Gud4), disables sezer's collider
		// for the whole sequence so no second contact can start while it runs, eases the touched
		// piece to scale 1, and adds one to cottonCuttingCount. The name checks inside then choose
		// where sezer travels beside that piece and how far the piece falls.
		if (this.transform.gameObject.name == "sezer")
		{
			if (col.gameObject.tag == "plant1Cotton")
			{
				GameObject.Find ("Gud1").GetComponent<ParticleSystem>().Play();
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = false;
				iTween.ScaleTo (col.gameObject,iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				GameManager.Instance.cottonCuttingCount ++;
				// For a named piece: remove sezer's Drag, turn off the piece's collider, tween
				// sezer to the piece, wait, run its Animator and cut sound for a second, stop the
				// Animator, then drop the piece to a lower local y and send sezer back to its rest
				// point (-3.48, 1.63). Every named branch below repeats this with its own
				// coordinates.
				if (col.gameObject.name =="cotton11")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton11").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",3.37f,"y",1.47f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					// The one-second wait matches the one-second MoveTo, so the cutting animation
					// starts only once sezer has arrived.
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					// Only y is given, so the piece drops straight down and keeps its x.
					iTween.MoveTo (GameObject.Find ("cotton11"),iTween.Hash ("y",-1.95f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton21")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton21").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",3.99f,"y",0.48f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton21"),iTween.Hash ("y",-2.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton31")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton31").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",3.00f,"y",-0.32f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton31"),iTween.Hash ("y",-2.83f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				// This wait covers sezer's one-second return tween; only then are Drag and the
				// collider restored. A full cut therefore takes about three seconds: 1 s approach,
				// 1 s animation, 1 s return.
				yield return new WaitForSeconds (1f);
				GameObject.Find ("sezer").AddComponent <Drag>();
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = true;
			}
			// plant2Cotton repeats the plant1 steps with Gud2 and the pieces cotton12, cotton22
			// and cotton32.
			if (col.gameObject.tag == "plant2Cotton")
			{
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = false;
				iTween.ScaleTo (col.gameObject,iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				GameObject.Find ("Gud2").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.cottonCuttingCount ++;
				if (col.gameObject.name =="cotton12")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton12").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",2.08f,"y",0.78f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton12"),iTween.Hash ("y",-1.95f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton22")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton22").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",1.57f,"y",-0.06f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton22"),iTween.Hash ("y",-1.71f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton32")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton32").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",2.31f,"y",-1.31f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton32"),iTween.Hash ("y",-2.57f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				yield return new WaitForSeconds (1f);
				GameObject.Find ("sezer").AddComponent <Drag>();
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = true;
			}
			// plant3Cotton has only two named pieces, cotton13 and cotton23, so across the four
			// tags 3 + 3 + 2 + 3 = 11 pieces have a cutting sequence, the target tested at the end
			// of this branch.
			if (col.gameObject.tag == "plant3Cotton")
			{
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = false;
				iTween.ScaleTo (col.gameObject,iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				GameObject.Find ("Gud3").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.cottonCuttingCount ++;
				if (col.gameObject.name =="cotton13")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton13").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",0.23f,"y",1.89f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton13"),iTween.Hash ("y",-1.95f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton23")
				{
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton23").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",0.73f,"y",1.03f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton23"),iTween.Hash ("y",-2.68f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				yield return new WaitForSeconds (1f);
				GameObject.Find ("sezer").AddComponent <Drag>();
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = true;
			}
			// plant4Cotton uses Gud4 and the pieces cotton14, cotton24 and cotton34.
			if (col.gameObject.tag == "plant4Cotton")
			{
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = false;
				iTween.ScaleTo (col.gameObject,iTween.Hash ("x",1f,"y",1f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				GameObject.Find ("Gud4").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.cottonCuttingCount ++;
				if (col.gameObject.name =="cotton14")
				{						
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton14").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-1.56f,"y",0.89f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton14"),iTween.Hash ("y",-2.5f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton24")
				{						
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton24").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-2.21f,"y",-0.25f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					iTween.MoveTo (GameObject.Find ("cotton24"),iTween.Hash ("y",-1.75f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				if (col.gameObject.name =="cotton34")
				{						
					Destroy (GameObject.Find ("sezer").GetComponent<Drag>());
					GameObject.Find ("cotton34").GetComponent <BoxCollider>().enabled = false;
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-1.18f,"y",-0.82f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = true;
					GameObject.Find ("sezerSound").GetComponent<AudioSource>().Play();
					yield return new WaitForSeconds (1f);
					GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
					// Unlike the other drops, cotton34 also moves sideways to x 0.45 as it falls.
					iTween.MoveTo (GameObject.Find ("cotton34"),iTween.Hash ("x",0.45f,"y",-2.4f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
					iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.48f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
				}
				yield return new WaitForSeconds (1f);
				GameObject.Find ("sezer").AddComponent <Drag>();
				GameObject.Find ("sezer").GetComponent <BoxCollider>().enabled = true;
			}
			// This check runs only after the waits above finish, about three seconds after the
			// contact, and also after contacts whose tag matched nothing. Every tag branch adds
			// one before its name checks, so a tagged piece outside the named list still counts
			// toward 11.
			if (GameManager.Instance.cottonCuttingCount == 11)
			{
				StartCoroutine (doneCutting ());
			}
		}
	}
	/// <summary>
	/// Moves sezer off to x -6.4, waits for that tween, resets the cut count, and hands control to
	/// the sack stage.
	/// </summary>
	IEnumerator doneCutting ()
	{
		iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-6.4f,"y",1.63f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1f);
		GameManager.Instance.cottonCuttingCount =0;
		// The outer loop runs over the second digit and the inner over the first, so it touches
		// cotton11 through cotton33, nine pieces. The pieces ending in 4, the plant4 set, get
		// neither collider nor Drag back. The named pieces lost their colliders during cutting, so
		// re-enabling them is what lets the sack trigger see them.
		for (int i= 1; i<=3; i++)
		{
			for (int j=1; j<=3; j++)
			{
				GameObject.Find ("cotton"+j+""+i).GetComponent <BoxCollider>().enabled =true;
				GameObject.Find ("cotton"+j+""+i).AddComponent<Drag>();
			}
		}
		// Showing the hand sprite marks the start of the sack stage; workDone hides it again.
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = true;
	}
	/// <summary>
	/// Hides the hand, waits half a second, plays the finishing sound on "particle" and the
	/// workDoneP effect, then makes nextBtn both clickable and visible.
	/// </summary>
	IEnumerator workDone ()
	{
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("particle").GetComponent<AudioSource>().Play();
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = true;	
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer>().enabled = true;	
		// The pingPong loop keeps the button pulsing between its current scale and 1.2
		// indefinitely.
		iTween.ScaleTo (GameObject.Find ("nextBtn"),iTween.Hash ("y",1.2f,"x",1.2f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
	}
}
