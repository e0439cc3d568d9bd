/*
 * Pressing Escape starts an async load of goToScene and stops the bgSound audio, once only.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour {

	public string goToScene;
	bool stop;
	void Start () {
		stop = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKey(KeyCode.Escape))  
		{			 
			// stop keeps a held Escape from reloading every frame.
			if(!stop)
			{
				stop = true;
				SceneManager.LoadSceneAsync(goToScene);
				GameObject.Find("bgSound").GetComponent<AudioSource>().Stop();
			}
		}
	}
}
