/*
 * Runs the animated title screen: Start plays the background sound, shows a top banner through
 * DorbeVan, sets several objects swinging or pulsing forever, and starts the working coroutine.
 * working plays a three-stage packing loop on the scene objects, and count records which stage is
 * next. Each stage moves the line right, runs the bolts animation while it moves, then lowers and
 * shakes the packingMachine and swaps one diaper sprite for its packed one. After stage 3 the line
 * is cleared and reset, and working starts itself again. showNextScene and the two link methods
 * handle leaving the screen.
 */
using System.Collections;
using UnityEngine;

public class mainPageScript : MonoBehaviour {
    /// <summary>
    /// Stage counter in the range 1..3. Start sets it to 1, each stage of working adds one, and the
    /// end of stage 3 resets it to 1.
    /// </summary>
    public int count;
    private IEnumerator Start() {
        GameObject.Find("bgSound").GetComponent<AudioSource>().Play();
        DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Banner_Top);
        this.count = 1;
        // Each of these five tweens goes to its target in 1 second and, with pingPong, comes back
        // and repeats without end. islocal makes the targets relative to the parent. None of them
        // depends on the packing loop.
        iTween.RotateTo(GameObject.Find("boyHand"), iTween.Hash("z", -4.69f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.RotateTo(GameObject.Find("face"), iTween.Hash("z", 13f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.ScaleTo(GameObject.Find("moreFun"), iTween.Hash("y", 0.76f, "x", 0.95f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.ScaleTo(GameObject.Find("rateUs"), iTween.Hash("y", 0.76f, "x", 0.95f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        iTween.RotateTo(GameObject.Find("title"), iTween.Hash("z", 10f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
        // Started as a separate coroutine, so Start does not wait for the packing loop.
        this.StartCoroutine(this.working());
        yield return new WaitForSeconds(1f);
    }
    /// <summary>
    /// The three if blocks are not else-if, and each one raises count before it ends, so one call
    /// that starts at 1 runs stages 1, 2 and 3 in a row. The timings are 2+1+1+1 = 5 s for stage 1,
    /// 5 s for stage 2 and 2+1+1+2+0.3 = 6.3 s for stage 3, so a full cycle takes about 16.3 s.
    /// </summary>
    private IEnumerator working() {
        if (this.count == 1) {
            // Shows diaper1..diaper3 at the start of a cycle. The loop at the end of stage 3 hides
            // them again together with the packed sprites.
            for (int i = 1; i <= 3; i++) {
                GameObject.Find("diaper" + i).GetComponent<SpriteRenderer>().enabled = true;
            }
            // The bolts animation runs only while the line is moving. The 2 s wait below matches
            // the tween time, and the animator is switched off after it.
            GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
            // The line's local x goes to 0.69 in stage 1, then 4.96, then 9.6, each over 2 s.
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 0.69f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(2f);
            GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
            // Lowers the machine to y = 1.44 and shakes it. One second later the sprites are
            // swapped, and after one more second the machine rises to y = 6.15.
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 1.44f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ShakeRotation(GameObject.Find("packingMachine"), iTween.Hash("z", -3f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("diaper1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("packedDiaper1").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 6.15f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // The if block below reads this new value at once, so stage 2 follows without a new
            // call.
            this.count += 1;
            yield return new WaitForSeconds(1f);
        }
        if (this.count == 2) {
            GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 4.96f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(2f);
            GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 1.44f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ShakeRotation(GameObject.Find("packingMachine"), iTween.Hash("z", -3f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("diaper2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("packedDiaper2").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 6.15f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            this.count += 1;
            yield return new WaitForSeconds(1f);
        }
        if (this.count == 3) {
            GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 9.6f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(2f);
            GameObject.Find("bolts").GetComponent<Animator>().enabled = false;
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 1.44f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ShakeRotation(GameObject.Find("packingMachine"), iTween.Hash("z", -3f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(1f);
            GameObject.Find("diaper3").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("packedDiaper3").GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(GameObject.Find("packingMachine"), iTween.Hash("y", 6.15f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // count is reset before the restart below, so the next working call begins at stage 1
            // and not at 4, which matches no block.
            this.count = 1;
            GameObject.Find("bolts").GetComponent<Animator>().enabled = true;
            // Carries the line on to x = 18.41 over 2 s before its sprites are hidden.
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", 18.41f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(2f);
            for (int j = 1; j <= 3; j++) {
                GameObject.Find("diaper" + j).GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("packedDiaper" + j).GetComponent<SpriteRenderer>().enabled = false;
            }
            // A speed of 5000 is used here in place of a time, so the move back to x = -4 is
            // nearly instant. The 0.3 s wait lets it finish before the next cycle starts.
            iTween.MoveTo(GameObject.Find("line"), iTween.Hash("x", -4f, "speed", 5000f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(0.3f);
            // Each cycle ends by starting a new coroutine, so the loop keeps going for as long as
            // this component's coroutines run.
            this.StartCoroutine(this.working());
        }
    }
    /// <summary>
    /// Disables playButton first so it cannot trigger a second time, then waits 0.8 s while the
    /// click sound plays. It then loads LoadingScene and sets the static LoadingScene.SceneNumber
    /// to 3.
    /// </summary>
    private IEnumerator showNextScene() {
        GameObject.Find("playButton").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("clickSound1").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.8f);
        Application.LoadLevel("LoadingScene");
        LoadingScene.SceneNumber = 3;
    }
    /// <summary>
    /// Passes a fixed store-page link to Application.OpenURL. Nothing in the scene changes.
    /// </summary>
    public void rateUs() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.diaper.factory.baby.care");
    }
    /// <summary>
    /// Passes a different fixed store-page link to Application.OpenURL. Nothing in the scene
    /// changes.
    /// </summary>
    public void moreFun() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example");
    }
    private void Update() {
    }
}
