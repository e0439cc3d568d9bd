/*
 * Runs a two-pass cut: tapping the roll unrolls a piece, then the machine cuts it, and flag
 * chooses between piece1 and piece2. cottonRoleBtn fills the cottonPiece image, reveals a piece
 * and enables machineOnBtn. machineOnBtn runs the cutter. On the first pass it sets flag and
 * re-enables the roll button; on the second it starts workDone. Each step disables its own button
 * on entry, so the steps run in order, and showNextScene leaves for LoadingScene.
 */
using UnityEngine;
using System.Collections;

public class polyesterCuttingScript : MonoBehaviour {

	/// <summary>
	/// UI Image whose fillAmount is stepped from 0 to 1 to show the cloth unrolling, then reset to
	/// 0 once a sprite piece replaces it.
	/// </summary>
	public GameObject cottonPiece;
	/// <summary>
	/// False during the first cut and true during the second; only machineOnBtn sets it, after
	/// piece1 has been slid away.
	/// </summary>
	public bool flag=false;

	// Use this for initialization
	void Start () {
		// Animators and the machine button start disabled, so nothing moves and the machine cannot
		// start until a piece has been unrolled.
		GameObject.Find ("bolts").GetComponent<Animator>().enabled=false;
		GameObject.Find ("blade").GetComponent<Animator>().enabled=false;
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton>().enabled=false;
		
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomCenter);
		// nextBtn stays inert until workDone enables it after the second cut.
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled=false;

	}
	
	IEnumerator cottonRoleBtn()
	{
		GameObject.Find ("cottonHand").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("cottonRol").GetComponent<tk2dButton> ().enabled = false;
		// Rocks the roll back and forth around local y while the piece unrolls; a later RotateTo
		// with y 0 returns it upright.
		iTween.RotateTo (GameObject.Find ("cottonRol"), iTween.Hash ("y", 30f, "speed", 100f, "easetype", iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong, 
		                                                              "islocal", true));
		GameObject.Find ("tissueOpenSound").GetComponent<AudioSource> ().Play();
		// Steps fillAmount by 0.01, about 100 steps; each WaitForSeconds lasts at least one frame,
		// so the fill takes roughly 100 frames rather than 0.01 seconds.
		for (float i=0; i<=1; i+=0.01f) {
			cottonPiece.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount=i;
			yield return new WaitForSeconds(0.0001f);
		}
		GameObject.Find ("tissueOpenSound").GetComponent<AudioSource> ().Stop();

		// The filled image is hidden and a sprite piece shown in its place: piece1 on the first
		// pass, piece2 once flag is true.
		cottonPiece.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount=0f;
		if(!flag){
		GameObject.Find ("piece1").GetComponent<SpriteRenderer> ().enabled = true;
		}
		else{
			GameObject.Find ("piece2").GetComponent<SpriteRenderer> ().enabled = true;
		}
		iTween.RotateTo (GameObject.Find ("cottonRol"), iTween.Hash ("y", 0f, "speed", 100f, "easetype", iTween.EaseType.linear, 
		                                                              "islocal", true));
		// The machine can only be started from this point, which enforces the roll-then-cut order.
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer> ().enabled = true;
	}
	IEnumerator machineOnBtn()
	{
		GameObject.Find ("pickingSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("machineSound").GetComponent<AudioSource> ().Play();
		GameObject.Find ("machineOnBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("machineHand").GetComponent<SpriteRenderer> ().enabled = false;
		// Each wait matches the time of the tween before it, so the cutter moves left, then up,
		// then cuts upward for 3 seconds in strict sequence.
		iTween.MoveTo(GameObject.Find("cutterMachine"),iTween.Hash("x",-1.17f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1);
		iTween.MoveTo(GameObject.Find("cutterMachine"),iTween.Hash("y",2.31f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(1);
		// Blade animation and cutting particles run only during the 3-second cutting move.
		GameObject.Find ("blade").GetComponent<Animator>().enabled=true;
		GameObject.Find ("cuttingParticles").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("cutterMachine"),iTween.Hash("y",3.45f,"time",3,"easetype",iTween.EaseType.linear,"islocal",true));
		yield return new WaitForSeconds(3);
		GameObject.Find ("cuttingParticles").GetComponent<ParticleSystem>().Stop();
		GameObject.Find ("blade").GetComponent<Animator>().enabled=false;
		iTween.MoveTo(GameObject.Find("cutterMachine"),iTween.Hash("x",0.65f,"time",1,"easetype",iTween.EaseType.linear,"islocal",true));
		GameObject.Find ("Gud").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("machineSound").GetComponent<AudioSource> ().Stop();
		// First pass: slide piece1 out and reopen the roll for a second piece. Second pass: slide
		// piece2 out and finish.
		if (!flag) {
			iTween.MoveTo (GameObject.Find ("piece1"), iTween.Hash ("x", 4.89f, "time", 2, "easetype", iTween.EaseType.linear, "islocal", true));
			GameObject.Find ("cottonRol").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("cottonHand").GetComponent<SpriteRenderer> ().enabled = true;
			flag=true;
		}

	else{
			iTween.MoveTo(GameObject.Find("piece2"),iTween.Hash("x",1.01f,"time",2,"easetype",iTween.EaseType.linear,"islocal",true));
			StartCoroutine(workDone());
		}
	}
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
	IEnumerator showNextScene()
	{
		GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("clickSound1").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds(0.8f);
		// The 0.8 s wait gives the click sound time to play before the level changes; SceneNumber
		// is then set to 12.
		Application.LoadLevel ("LoadingScene");
		LoadingScene.SceneNumber = 12;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
