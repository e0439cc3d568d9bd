/*
 * Drives a scene where one button press starts a machine animation and makes a sheet draggable,
 * and two separate routines leave for the loading scene. Start shows a banner, fixes the camera
 * aspect and keeps the next button off. It also loops a hint hand and freezes four wheel
 * animators. machineOnBtn then shakes the machine, hands the hint over to a second hand, starts
 * particles and two of the wheel animators, and pulses sheet1 and attaches Drag to it. The two
 * showNextScene routines differ only in the scene number they store.
 */
using UnityEngine;
using System.Collections;

public class shapeMakingScript : MonoBehaviour
{
	/// <summary>
	/// Assigned in the Inspector; clickingSound and shapeMakingSound are started together in
	/// machineOnBtn.
	/// </summary>
	public AudioSource playBtnSound;
	public AudioSource shapeMakingSound;
	public AudioSource clickingSound;
	
	void  Start ()
	{
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomRight); 
		// Forces a 3:2 width-to-height camera aspect whatever the window size.
		Camera.main.aspect = 1.5f;
		
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		
		// The pingPong loop sends the hint hand between its start x and local x -1.63 and back,
		// one second each way, repeating.
		iTween.MoveTo(GameObject.Find("machineOnBtnHand"),iTween.Hash("x",-1.63f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
		
		// All four wheel animators start frozen; machineOnBtn later re-enables only spinWheel1 and
		// spinWheel2, so the train wheels stay still in this scene.
		GameObject.Find ("trainWheels1").GetComponent<Animator>().enabled= false;
		GameObject.Find ("trainWheels").GetComponent<Animator>().enabled= false;
		GameObject.Find ("spinWheel1").GetComponent<Animator>().enabled= false;
		GameObject.Find ("spinWheel2").GetComponent<Animator>().enabled= false;
		
		
        
	}	
	void  machineOnBtn()
	{	
		clickingSound.Play();
		shapeMakingSound.Play();
		iTween.ShakeRotation(GameObject.Find("machine"),iTween.Hash("z",-0.2f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
		// Disabling its own button makes this a one-shot action, and nothing in this class turns
		// it back on.
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton>().enabled = false;
		// Order -1 drops the first hint hand behind other sprites and 50 lifts machineHand to the
		// front, moving the hint to the next step.
		GameObject.Find("machineOnBtnHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		
		GameObject.Find("machineHand").GetComponent<SpriteRenderer>().sortingOrder = 50;
		iTween.MoveTo(GameObject.Find("machineHand"),iTween.Hash("x",-2.28f,"y",2.41f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
		
		GameObject.Find ("onBtnParticles").GetComponent<ParticleSystem>().Play();
		
		
		GameObject.Find ("spinWheel1").GetComponent<Animator>().enabled= true;
		GameObject.Find ("spinWheel2").GetComponent<Animator>().enabled= true;
		
		
		
		// sheet1 pulses between its scale and 1.1 and gets a Drag component at run time; the
		// button disable above keeps a second Drag from being added.
		iTween.ScaleTo(GameObject.Find("sheet1"),iTween.Hash("x",1.10f,"y",1.10f,"time",1.0f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong,"islocal",true));
		GameObject.Find ("sheet1").AddComponent<Drag>();
		                    
		                    
	}
	
	IEnumerator showNextScene()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();  
		// The button is disabled before the wait so a second tap can't start another load, and the
		// 0.8 s lets the click sound be heard.
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("LoadingScene");
		// The scene number is written to LoadingScene's static right after the load request, in
		// the same frame; showNextScene1 stores 13 instead of 4.
		LoadingScene.SceneNumber = 4;
		
	}
	IEnumerator showNextScene1()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();  
		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 13;
		
	}
	void  Update()
	{
	}
}
