/*
 * Runs a three-pass stamping loop. playButton moves the conveyor line one stop further, offButton
 * stops it and enables the machine button, and machineOnBtn lowers the cover machine, shows the
 * next sticker and raises it again. The counter temp picks which of stiker1, stiker2 or stiker3
 * appears, and on the third pass machineOnBtn calls stopAllWork to reveal the next button. The
 * conveyor stop is chosen from GameManager.Instance.detectingFlag and myFlag, both cleared in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class stampingScript : MonoBehaviour
{
	public AudioSource pickigSound;
	public AudioSource workDoneSound;
	public AudioSource cliclingSound;	
	public AudioSource goToNext;	
	public AudioSource beltSound;
	public AudioSource showerSound;
	/// <summary>
	/// Cleared in Start and again in stopAllWork.
	/// </summary>
	public bool workFlag;
	/// <summary>
	/// Second-stage flag: stays false until the second playButton call sends the line to x 9.5,
	/// after which later calls use x 14.27.
	/// </summary>
	public bool myFlag;
	/// <summary>
	/// Counts machineOnBtn presses; the values 1 to 3 each reveal one sticker, and 3 also ends the
	/// work.
	/// </summary>
	public int temp =0;
	public int var =0;
	public int index =0 ;
	public Sprite[] flowers_arr;
	void  Start ()
	{
		index = 0;
		myFlag = false;
		var = 0;
		// playButton reads this shared flag to pick the first conveyor stop; if it were left true
		// from an earlier visit, the first press here would jump straight to x 9.5.
		GameManager.Instance.detectingFlag = false;
		workFlag = false;
		temp = 0;
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomLeft);
		GameObject.Find("bolts").GetComponent<Animator>().enabled=false;
		
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		
		
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
	}
	/// <summary>
	/// temp is raised before the first wait, so the press counts at once. The cover drops to y 2.30
	/// while the chains scale to 0.925 and move to y 1.86 over 1 s. The matching sticker then
	/// shows, and after another 1 s the cover, chains and scales return to 4.27, 2.38 and 0.229.
	/// </summary>
	IEnumerator  machineOnBtn()
	{
		GameObject.Find("clipperParticles1").GetComponent<ParticleSystem>().Play();
		temp++;
		showerSound.Play();
		pickigSound.Play();
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("showerHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		iTween.MoveTo(GameObject.Find("plasticCoverMachine"),iTween.Hash("y",2.30f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find("chain1"),iTween.Hash("y",0.9252684f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find("chain2"),iTween.Hash("y",0.9252684f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		
		
		iTween.MoveTo(GameObject.Find("chain1"),iTween.Hash("y",1.86f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		
		iTween.MoveTo(GameObject.Find("chain2"),iTween.Hash("y",1.86f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1.0f);
		// Example: a second press leaves temp at 2, so only stiker2 is revealed; a fourth press
		// would match none of these checks.
		if(temp==1)
		GameObject.Find("stiker1").GetComponent<SpriteRenderer>().enabled = true;
		
		if(temp==2)
		GameObject.Find("stiker2").GetComponent<SpriteRenderer>().enabled = true;
		if(temp==3)
		GameObject.Find("stiker3").GetComponent<SpriteRenderer>().enabled = true;
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo(GameObject.Find("plasticCoverMachine"),iTween.Hash("y",4.27f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find("chain1"),iTween.Hash("y",0.2291311f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.ScaleTo(GameObject.Find("chain2"),iTween.Hash("y",0.2291311f,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("chain1"),iTween.Hash("y",2.38f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		iTween.MoveTo(GameObject.Find("chain2"),iTween.Hash("y",2.38f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		showerSound.Stop();
		// Re-enabling the train button lets the next pass start. On the third pass stopAllWork
		// runs right after in the same frame and disables it again, so this order matters.
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
		if(temp ==3)
		{
			stopAllWork();
		}
	}
	
	/// <summary>
	/// The stop depends on how many times this has run since Start. The first press goes to x 4.7
	/// and sets detectingFlag, the second to x 9.5 and sets myFlag, and every later press goes to x
	/// 14.27.
	/// </summary>
	IEnumerator playButton()
	{
		GameObject.Find("bolts").GetComponent<Animator>().enabled=true;
		beltSound.Play();
		pickigSound.Play();
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
         GameObject.Find ("trainParticles").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1.0f,"easetype", iTween.EaseType.linear,"islocal",true));
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		if(GameManager.Instance.detectingFlag == false)
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",4.7f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameManager.Instance.detectingFlag = true;
		}else if(myFlag == false)
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",9.5f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
			myFlag = true;
		}else
		{
			iTween.MoveTo(GameObject.Find("trainLine"),iTween.Hash("x",14.27f,"time",1.5f,"easetype",iTween.EaseType.linear,"islocal",true));
		}
		// The close button stays disabled for the 1.5 s the line takes to move, so offButton can't
		// run mid-move.
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 12;
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.96f,"y",-1.32f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
         GameObject.Find ("spiralParticles").GetComponent<ParticleSystem>().Play();
	}
	/// <summary>
	/// The only place in this class that enables the machine button, so each stamp must follow a
	/// conveyor stop. Sorting orders swap to show the on button and bring the shower hint hand to
	/// the front at 120.
	/// </summary>
	void offButton()
	{
		GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
		beltSound.Stop();
		pickigSound.Play();
		GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("trainParticles").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("detectingHand"),iTween.Hash("x",3.74f,"y",-1.5,"time",1.0f,"easetype", iTween.EaseType.linear, "islocal",true));
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().sortingOrder = 12;
		GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("showerHand").GetComponent<SpriteRenderer>().sortingOrder = 120;
	}
	/// <summary>
	/// Ends the three-pass loop: it hides the hint hand, keeps the train button off, and brings a
	/// pulsing next button to the front at order 50.
	/// </summary>
	void stopAllWork()
	{
		GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
        GameObject.Find ("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find ("okayParticles2").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find ("particle").GetComponent<AudioSource>().Play();
		GameObject.Find ("nextBtn").GetComponent<SpriteRenderer>().sortingOrder = 50;
		iTween.ScaleTo(GameObject.Find("nextBtn"),iTween.Hash("x",1.2f,"y",1.2f,"time",0.8f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		workFlag = false;
	}
        void  Update()
    {
	}
	/// <summary>
	/// Disables the button, plays the click, waits 0.8 s, requests LoadingScene, then stores 1 in
	/// the static scene number.
	/// </summary>
	IEnumerator  showNextScene()
	{		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();  
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel("LoadingScene");
        LoadingScene.SceneNumber = 1;
        
	}
}
