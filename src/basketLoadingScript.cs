/*
 * Turns drops onto two trigger objects into loading animations. On the tractor, dropped baskets
 * are counted in GameManager, locked and tweened into place, then parented to the tractor; the
 * second one starts loadedDone. On truckCollider, myBox objects go under collectingGarbage the
 * same way, and the third starts workDone, which drives the tractor off and shows a pulsing home
 * button.
 */
using UnityEngine;
using System.Collections;

public class basketLoadingScript : MonoBehaviour {
	
	void Start () {	
	}
	
	/// <summary>
	/// This is a coroutine so each branch can wait for its tween before reparenting; Unity runs an
	/// IEnumerator trigger message as a coroutine.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider col)
	{
		if(gameObject.transform.name=="tractor")
		{
			// loadedBasket3 is counted and locked like the others but has no tween or reparent
			// branch below.
			if(col.gameObject.name=="loadedBasket1" || col.gameObject.name=="loadedBasket2" || col.gameObject.name=="loadedBasket3")
			{
				GameObject.Find("loadingParticles").GetComponent<ParticleSystem>().Play();
				GameObject.Find("dragingSound").GetComponent<AudioSource>().Play();
				GameManager.Instance.loadedCount++;
					iTween.MoveTo(GameObject.Find("hand"),iTween.Hash("y", 0.51f, "x",-0.39f,"time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
				// The finish runs at exactly two loads; a third basket pushes the count past 2
				// without restarting it.
				if(GameManager.Instance.loadedCount==2)
				{
					StartCoroutine(loadedDone());
				}
				// Removing Drag and the collider stops further dragging and repeat triggers, so
				// each basket counts once; it also skips Drag's OnMouseUp reset.
				Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 13;
				
				if(col.transform.name=="loadedBasket1")
				{
					iTween.MoveTo(col.gameObject,iTween.Hash("x", -9.8f,"y",0.83f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));				
					iTween.ScaleTo(col.gameObject,iTween.Hash("x", 0.7005827f,"y", 0.6854286f,"time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
					
					// A wait of 1.5 seconds outlasts the 1-second tween, so the basket is parented
					// only after it arrives.
					yield return new WaitForSeconds(1.5f);
					GameObject.Find("loadedBasket1").transform.parent = GameObject.Find("tractor").transform;
				}
				if(col.transform.name == "loadedBasket2")
				{
					iTween.MoveTo(col.gameObject,iTween.Hash("x", -11.7f,"y",0.67f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
					yield return new WaitForSeconds(1.5f);
					GameObject.Find("loadedBasket2").transform.parent = GameObject.Find("tractor").transform;
					
				}
			}			
		}
		
		if(gameObject.transform.name=="truckCollider")
		{
			if(col.gameObject.name=="myBox1" || col.gameObject.name=="myBox2" || col.gameObject.name=="myBox3")
			{
				iTween.MoveTo(GameObject.Find("hand"),iTween.Hash("y", -1.46f, "x",-5.53f,"time", 1.0f, "easetype", iTween.EaseType.linear, "islocal", true));
				GameObject.Find("loadingParticles").GetComponent<ParticleSystem>().Play();
				GameObject.Find("dragingSound").GetComponent<AudioSource>().Play();
				GameManager.Instance.lastBoxCount++;
				// Three boxes finish the level; nothing decrements the count.
				if(GameManager.Instance.lastBoxCount==3)
				{
					StartCoroutine(workDone());
				}
				Destroy(col.gameObject.GetComponent<Drag>());
				col.gameObject.GetComponent<BoxCollider>().enabled=false;
				col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 13;
				if(col.transform.name == "myBox1")
				{
					
					iTween.MoveTo(col.gameObject,iTween.Hash("x", -7.6f,"y",-1.07f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));	
					yield return new WaitForSeconds(1.5f);
					GameObject.Find("myBox1").transform.parent = GameObject.Find("collectingGarbage").transform;
					
				}
				if(col.transform.name == "myBox2")
				{
					
					iTween.MoveTo(col.gameObject,iTween.Hash("x", -6.19f,"y",-1.24f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));	
					yield return new WaitForSeconds(1.5f);
					GameObject.Find("myBox2").transform.parent = GameObject.Find("collectingGarbage").transform;
					
				}
				if(col.transform.name == "myBox3")
				{
					
					iTween.MoveTo(col.gameObject,iTween.Hash("x", -4.53f,"y",-1.17f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));	
					yield return new WaitForSeconds(1.5f);
					GameObject.Find("myBox3").transform.parent = GameObject.Find("collectingGarbage").transform;					
					
				}
			}
		}		
	}
	
	IEnumerator loadedDone()
	{
		GameObject.Find("hand").GetComponent<SpriteRenderer>().sortingOrder = -1;
		GameObject.Find("frontTrail").GetComponent<SpriteRenderer>().sortingOrder = 34;
		// The trail rises two seconds after the second basket's tween began.
		yield return new WaitForSeconds(2.0f);
		iTween.MoveTo(GameObject.Find("frontTrail"),iTween.Hash("y", 0.59f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Gud2").GetComponent<ParticleSystem>().Play();
		// The drive buttons are enabled only here, after both baskets are loaded.
		GameObject.Find("tractorFarwordBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("tractorReverseBtn").GetComponent<tk2dButton>().enabled=true;
	}
	
	IEnumerator workDone()
	{
		GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled=false;
		iTween.MoveTo(GameObject.Find("frontTrail"),iTween.Hash("y", 0.6f,"time",1.0f,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find("frontWheel1").GetComponent<SpriteRenderer>().sortingOrder = 15;
		GameObject.Find("backWheel1").GetComponent<SpriteRenderer>().sortingOrder = 15;
		// Plays Gud1 through Gud3 inclusive; each must exist, or Find returns null and
		// GetComponent throws.
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("Gud"+i).GetComponent<ParticleSystem>().Play();
		}
		
		
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("particle").GetComponent<AudioSource>().Play();
		// Using speed instead of time makes the duration depend on the distance to x -1.16, at 3
		// units per second.
		iTween.MoveTo(GameObject.Find("tractor"),iTween.Hash("x", -1.16f,"speed",3.0f,"easetype",iTween.EaseType.linear,"islocal",true));		
		GameObject.Find("wheels1").GetComponent<Animator>().enabled = true;
		GameObject.Find("workDoneP").GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("homeBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("homeBtn").GetComponent<SpriteRenderer>().enabled=true;
		// pingPong scales back and forth between the current size and 1.2 without end.
		iTween.ScaleTo(GameObject.Find("homeBtn"),iTween.Hash("y", 1.2f,"x", 1.2f,"time", 1.0f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
