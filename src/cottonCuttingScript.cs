/*
 * Sets up the cutting scene: Start hides the banner through DorbeVan, zeroes both GameManager
 * counters that cottonCollider checks, keeps nextBtn unclickable, and slides sezer in.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class cottonCuttingScript : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
		DorbeVan.HideAddBanner();
		GameManager.Instance.cottonCuttingCount = 0;
		GameManager.Instance.draggingCount =0;
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;	
		GameObject.Find ("sezer").GetComponent<Animator>().enabled = false;
		iTween.MoveTo (GameObject.Find ("sezer"),iTween.Hash ("x",-3.35f,"time",1f,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds (1f);
		iTween.ScaleTo (GameObject.Find ("sezer"),iTween.Hash ("y",1.2f,"x",1.2f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
		// Drag goes only to sezer after its one-second slide-in, so the cotton pieces just pulse
		// until cutting ends.
		GameObject.Find ("sezer").AddComponent <Drag>();
		// Pulses all 12 pieces, cotton11 through cotton34.
		for (int i= 1; i<=4; i++)
		{
			for (int j=1; j<=3; j++)
			{
				iTween.ScaleTo (GameObject.Find ("cotton"+j+""+i),iTween.Hash ("x",1.1f,"y",1.1f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"islocal",true));
			}
		}
	}
	IEnumerator showNextScene ()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled = false;	
		GameObject.Find ("clickSound1").GetComponent<AudioSource>().Play ();				
		yield return new WaitForSeconds (0.8f);		
		Application.LoadLevel("LoadingScene");
		LoadingScene.SceneNumber = 8;
	}
	void Update () {		
	}
}
