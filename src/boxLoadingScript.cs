/*
 * Prepares the truck-loading step by disabling the next button and the wheel animation, resetting
 * both the local and the shared truck box counters to zero, showing a bottom banner and swinging
 * the truck hand hint.
 */
using UnityEngine;
using System.Collections;

public class boxLoadingScript : MonoBehaviour
{
    public int count = 0;
    public AudioSource clickingSound;
    public AudioSource conveyBelt;

    private void Start()
    {
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);

        count = 0;
        GameManager.Instance.truckBoxCount = 0;
        GameObject.Find("wheels").GetComponent<Animator>().enabled = false;

        // PingPong looping moves the hand to this local point and back, one second each way, until
        // something else moves it.
        iTween.MoveTo(GameObject.Find("truckHand"), iTween.Hash("x", -0.67f, "y", -0.25f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }

    private void Update()
    {
        // No update logic required here.
    }

    /// <summary>
    /// Plays a click, waits 0.8 seconds, then loads the loading scene with scene number 7.
    /// </summary>
    private IEnumerator showNextScene()
    {
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel("LoadingScene");
        LoadingScene.SceneNumber = 7;
    }
}
