/*
 * Runs a two-round water step on the scene objects. trainOnBtn starts the belt and moves the line,
 * and trainCloseBtn stops the belt and enables the waterHandle button. waterHandle turns the
 * handle, runs the water effects and lowers the fillAmount of the Image on waterLayer. flag, set
 * at the end of the first waterHandle pass, picks the line target and the fill range. The second
 * pass ends in workDone, which shows nextBtn, and showNextScene then loads LoadingScene with
 * SceneNumber 10.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class pamperQAScript : MonoBehaviour {
    /// <summary>
    /// False until the first waterHandle pass ends. It is changed only at the end of waterHandle,
    /// so trainOnBtn sees true only in round two.
    /// </summary>
    public bool flag;
    /// <summary>
    /// Must carry an Image. Its fillAmount goes from 0.6 down to 0.4 in round one and down to 0.2
    /// in round two.
    /// </summary>
    public GameObject waterLayer;
    private void Start() {
        // Forces the main camera to a 1.5 width-to-height ratio (3:2), whatever the screen size.
        Camera.main.aspect = 1.5f;
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("sketchHand").GetComponent<Animator>().enabled = false;
        GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
        // waterHandle starts disabled. It becomes usable only after trainCloseBtn runs.
        GameObject.Find("waterHandle").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Banner_Top);
    }
    /// <summary>
    /// Same as the belt start in the packing step: the line goes to x = 3 in round one and x =
    /// 10.56 in round two, and the close button is enabled after 2 s.
    /// </summary>
    private IEnumerator trainOnBtn() {
        GameObject.Find("trainHit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        if (!this.flag) {
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 3f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        } else {
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 10.56f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        yield return new WaitForSeconds(2f);
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
    }
    /// <summary>
    /// Runs at once, with no waits. It stops the belt and passes control to the water step by
    /// enabling the waterHandle button and showing waterHand.
    /// </summary>
    private void trainCloseBtn() {
        GameObject.Find("trainHit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
        GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
        GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("waterHandle").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("waterHand").GetComponent<SpriteRenderer>().enabled = true;
    }
    private IEnumerator waterHandle() {
        GameObject.Find("waterHit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
        // The button is disabled right away so a second press cannot start an overlapping pass.
        GameObject.Find("waterHandle").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("waterHand").GetComponent<SpriteRenderer>().enabled = false;
        // Turns the handle to 180° over 1 s, then starts the water particles and sound. The fill
        // starts dropping after one more second.
        iTween.RotateTo(GameObject.Find("waterHandle"), iTween.Hash("z", 180f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1f);
        GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("watering").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        if (!this.flag) {
            GameObject.Find("water1").GetComponent<ParticleSystem>().Play();
            // Steps of 0.001 from 0.6 to 0.4 make about 200 steps. A 0.0001 s wait is shorter than
            // a frame, so each step takes about one frame, or roughly 3.3 s at 60 frames per
            // second.
            for (float i = 0.6f; i >= 0.4f; i -= 0.001f) {
                this.waterLayer.gameObject.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.0001f);
            }
        }
        // These two ifs cannot both run, because flag does not change until the end of the method.
        if (this.flag) {
            for (float i = 0.4f; i >= 0.2f; i -= 0.001f) {
                this.waterLayer.gameObject.GetComponent<Image>().fillAmount = i;
                yield return new WaitForSeconds(0.0001f);
            }
        }
        // Turns the handle back to 0° and stops the water effects.
        iTween.RotateTo(GameObject.Find("waterHandle"), iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("waterParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("watering").GetComponent<AudioSource>().Stop();
        // Round one hands control back to trainOnBtn. Round two goes to workDone.
        if (!this.flag) {
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
        }
        if (this.flag) {
            this.StartCoroutine(this.workDone());
        }
        // Set after both checks. If it were set earlier, round one would also drain 0.4→0.2 and
        // call workDone.
        this.flag = true;
    }
    /// <summary>
    /// Hides the hand, disables trainOnBtn, and after 0.5 s plays the effects and enables a pulsing
    /// nextBtn.
    /// </summary>
    private IEnumerator workDone() {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        GameObject.Find("workDoneP").GetComponent<ParticleSystem>().Play();
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().enabled = true;
        iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("y", 1.2f, "x", 1.2f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }
    /// <summary>
    /// Disables nextBtn, plays the click, waits 0.8 s, loads LoadingScene and sets SceneNumber to
    /// 10.
    /// </summary>
    private IEnumerator showNextScene() {
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel("LoadingScene");
        LoadingScene.SceneNumber = 10;
    }
    private void Update() {
    }
}
