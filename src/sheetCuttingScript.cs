/*
 * Runs a sheet-cutting sequence through three button handlers. trainOnBtn moves the plastic sheet
 * in on the conveyor and enables the close button after 2 s. trainCloseBtn stops the belt and
 * starts the sketch animation. machineOnBtn lowers and shakes the cutter, swaps the sheet for cut
 * and waste pieces, then hands off to workDone, which slides the waste away and turns on a pulsing
 * next button. Start resets the two dot counters on the shared GameManager and leaves the close,
 * machine and next buttons disabled.
 */
using UnityEngine;
using System.Collections;

public class sheetCuttingScript : MonoBehaviour
{
	void  Start ()
	{
		// Both shared counters go back to zero on every scene start so counts from an earlier
		// visit don't carry into this one.
		GameManager.Instance.dotsCount =0;
		GameManager.Instance.polyesterDotsCount =0;
		
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("sketchHand").GetComponent<Animator>().enabled= false;
		GameObject.Find("bolts").GetComponent<Animator>().enabled= false;
		
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomLeft); 
		
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
	}
	/// <summary>
	/// The steps are spaced by waits. First 1 s for the machine to reach local y 3.09. Then 2 s of
	/// looping shake while the cut pieces are shown. Then the machine heads up to y 8.65 and
	/// workDone starts.
	/// </summary>
	IEnumerator  machineOnBtn()
	{
		GameObject.Find("machineSound").GetComponent<AudioSource>().Play();
		GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer>().enabled = false;
		iTween.MoveTo(GameObject.Find("machine"),iTween.Hash("y",3.09f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		
		iTween.ShakeRotation(GameObject.Find("machine"),iTween.Hash("z",-2.0f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("plasticSheet").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("wastedPiece").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("cuttedPiece").GetComponent<SpriteRenderer>().enabled = true;
		// Every object tagged dots has its sprite hidden once the cut pieces appear; if none carry
		// the tag the loop simply does nothing.
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("dots")) {
       		o.GetComponent<SpriteRenderer>().enabled = false;
      	}
      	yield return new WaitForSeconds(2.0f);
      	
      	GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();     	
      	iTween.ShakeRotation(GameObject.Find("machine"),iTween.Hash("z",0f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("machine"),iTween.Hash("y",8.65f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find("machineSound").GetComponent<AudioSource>().Stop();
        // Started rather than yielded, so this routine finishes at once and workDone runs on its
        // own timeline.
        StartCoroutine (workDone());
		
	}
	
	IEnumerator  workDone()
	{
		// The waste piece takes 2 s to slide to x 13.25, but the next button becomes usable after
		// only 0.5 s, while the slide is still running.
		iTween.MoveTo(GameObject.Find("wastedPiece"),iTween.Hash("x",13.25f,"time",2.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("particle").GetComponent<AudioSource>().Play();  
		GameObject.Find ("workDoneP").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer>().enabled = true;
		iTween.ScaleTo(GameObject.Find("nextBtn"),iTween.Hash("y",1.2f,"x",1.2f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
	}
	
	/// <summary>
	/// Disables its own button at once so the 2 s conveyor move can't be restarted; the close
	/// button and hint hand return only after the sheet has had time to reach x 0.07.
	/// </summary>
	IEnumerator  trainOnBtn() 
	{
        GameObject.Find ("trainHit").GetComponent<ParticleSystem>().Play();
		GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
		GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("bolts").GetComponent<Animator>().enabled= true;
		GameObject.Find ("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(GameObject.Find("plasticSheet"),iTween.Hash("x",0.07f,"time",2.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(2.0f);
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = true;
	}
	/// <summary>
	/// Reverses trainOnBtn's belt state and swaps the on/off sprites back, then slides marker1 to x
	/// 3.36 and unfreezes the sketch hand animator that Start froze.
	/// </summary>
	void  trainCloseBtn()
	{
        GameObject.Find ("trainHit").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
		GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("bolts").GetComponent<Animator>().enabled= false;
		GameObject.Find ("trainOnBtn").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("trainCloseBtn").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find ("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("hand").GetComponent<SpriteRenderer>().enabled = false;
		iTween.MoveTo(GameObject.Find("marker1"),iTween.Hash("x",3.36f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		
		GameObject.Find("sketchHand").GetComponent<SpriteRenderer>().enabled= true;
		GameObject.Find("sketchHand").GetComponent<Animator>().enabled= true;
	}
	/// <summary>
	/// The three leave routines are identical except for the number left in
	/// LoadingScene.SceneNumber: 5, 15 and 17.
	/// </summary>
	IEnumerator  showNextScene()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();  
		yield return new WaitForSeconds(0.8f);
		// The static is set after the load request in the same frame.
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 5;
        
	}
    IEnumerator  showNextScene1()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();  
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 15;
        
	}
	IEnumerator  showNextScene2()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();  
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 17;
        
	}
	void  Update()
	{
	}
}
