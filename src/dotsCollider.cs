/*
 * Counts the dots that the object named marker passes over, and when the shared count reaches 79
 * it ends the sketch step and opens the machine step.
 */
using UnityEngine;

public class dotsCollider : MonoBehaviour {
   
    // Use this for initialization
    void Start () {
       

    }
	
	/// <summary>
	/// Runs on every object with this script, but only the one named marker counts hits, and only
	/// against colliders tagged dots.
	/// </summary>
	void OnTriggerEnter (Collider col) {

        if (this.transform.gameObject.name=="marker" && col.gameObject.tag == "dots")
        {           
                GameObject.Find("sketchSound").GetComponent<AudioSource>().Play();
                col.gameObject.GetComponent<SpriteRenderer>().enabled = true;
                // Disabling the dot's collider means each dot adds to the count once, however
                // often the marker crosses it.
                col.gameObject.GetComponent<BoxCollider>().enabled = false;
                GameManager.Instance.dotsCount++;                
         
        }
	}

    void Update()
    {
        // Polled every frame; resetting dotsCount to 0 inside the block makes it fire once, not on
        // every frame after reaching 79.
        if (GameManager.Instance.dotsCount ==79)
        {
			GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            iTween.MoveTo(GameObject.Find("marker1"), iTween.Hash("x", 6.35f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameManager.Instance.dotsCount = 0;
            GameManager.Instance.polyesterDotsCount = 0;
            GameObject.Find("sketch").GetComponent<SpriteRenderer>().enabled = false;
            iTween.MoveTo(GameObject.Find("machine"), iTween.Hash("y", 6.58f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("machineHand").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("machineOnBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("sketchHand").GetComponent<Animator>().enabled = false;
			GameObject.Find("sketchHand").GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
