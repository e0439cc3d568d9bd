using UnityEngine;

/// <summary>
/// The loading scene between the steps. Each scene's next button loads it and sets SceneNumber to the
/// build index of the scene that comes next; this opens that scene.
/// </summary>
public class LoadingScene : MonoBehaviour {

	public static int SceneNumber;

	void Start () {
		Application.LoadLevel (SceneNumber);
	}
}
