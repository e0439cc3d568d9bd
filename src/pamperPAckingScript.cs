/*
 * Runs a two-round packing step on the scene objects, driven by three button coroutines.
 * trainOnBtn starts the belt and moves the line. trainCloseBtn stops the belt, lowers and shakes
 * the packingMachine, and swaps a diaper sprite for its packed one. flag says which round is
 * running: round one re-enables trainOnBtn, and round two ends in workDone, which shows a pulsing
 * nextBtn. showNextScene then loads LoadingScene with SceneNumber 9.
 */
using System.Collections;
using UnityEngine;

public class pamperPAckingScript : MonoBehaviour {
    /// <summary>
    /// False until the first diaper is packed, then true for the rest of the scene. It picks the
    /// line target in trainOnBtn and the sprite pair in trainCloseBtn.
    /// </summary>
    public bool flag;
    private void Start() {
        this.flag = false;
        // Disables the close and next buttons and stops the sketchHand and bolts animators. Of the
        // buttons touched here, only trainOnBtn is left usable.
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("sketchHand").GetComponent<Animator>().enabled = false;
        GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Banner_Top);
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
    }
    /// <summary>
    /// Hides the hand, disables trainOnBtn and waits 0.5 s. It then plays the particle effect and
    /// sound, enables and shows nextBtn, and scales nextBtn between its size and 1.2 in an endless
    /// pingPong.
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
    /// Starts the belt, sound and bolts animation, and swaps the visible button from on to close.
    /// </summary>
    private IEnumerator trainOnBtn() {
        GameObject.Find("trainHit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
        GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
        // The button is disabled for the whole 2 s move so it cannot restart the tween while the
        // line is moving.
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        // In round one the line's local x goes to 3, and in round two it goes to 10.56, each over
        // 2 s.
        if (!this.flag) {
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 3f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        } else {
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 10.56f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
        }
        yield return new WaitForSeconds(2f);
        // The close button becomes usable, and the hand is shown, only after the line has stopped.
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
    }
    /// <summary>
    /// Stops the belt and bolts, shows the on button again but keeps it disabled, and runs the
    /// packing animation.
    /// </summary>
    private IEnumerator trainCloseBtn() {
        GameObject.Find("trainHit").GetComponent<ParticleSystem>().Play();
        GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
        GameObject.Find("pickingSound").GetComponent<AudioSource>().Play();
        GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
        GameObject.Find("trainOnBtn").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("trainCloseBtn").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainCloseBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        // Lowers the machine to y = 1.44 over 1 s. The shake and machineSound start only after it
        // arrives.
        iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 1.44f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        yield return new WaitForSeconds(1f);
        GameObject.Find("machineSound").GetComponent<AudioSource>().Play();
        iTween.ShakeRotation(GameObject.Find("packingMachine"), iTween.Hash("z", -3f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        yield return new WaitForSeconds(1f);
        // Round one swaps the diaper/packedDiaper pair. Round two swaps diaper1/packedDiaper1.
        if (!this.flag) {
            GameObject.Find("diaper").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("packedDiaper").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 6.15f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("machineSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = true;
            // Re-enabling trainOnBtn and showing the hand here is what allows the second round.
            GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
            // flag is set only here, after the first pack, so the next trainOnBtn uses x = 10.56.
            this.flag = true;
        } else {
            GameObject.Find("diaper1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("packedDiaper1").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            GameObject.Find("Gud").GetComponent<ParticleSystem>().Play();
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 6.15f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("machineSound").GetComponent<AudioSource>().Stop();
            // Round two ends in workDone and does not re-enable trainOnBtn, so there is no third
            // round.
            this.StartCoroutine(this.workDone());
        }
    }
    /// <summary>
    /// Same exit sequence as on the title screen, keyed to nextBtn, with SceneNumber set to 9.
    /// </summary>
    private IEnumerator showNextScene() {
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel("LoadingScene");
        LoadingScene.SceneNumber = 9;
    }
    private void Update() {
    }
}
