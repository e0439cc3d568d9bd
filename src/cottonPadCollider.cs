/*
 * Runs a scripted machine sequence each time a collider enters this object's trigger. The machine
 * hand always moves, and if the entering object is named sheet1 to sheet4, that sheet stops being
 * draggable, is animated through the machine, the cotton pad fill plays, and the matching anaar
 * object appears and drops. Each of the first three sheet branches ends by sliding the next sheet
 * in and adding a Drag component to it, so the sheets are handled strictly in order from sheet1 to
 * sheet4. The sheet4 branch instead hides the hand and starts workDone, which reveals the next
 * button. Scene objects are found by name on every use, and all pacing comes from WaitForSeconds
 * inside coroutines.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Unity sends trigger messages only when this object's collider is a trigger and one of the two
/// colliders has a Rigidbody. Every name passed to GameObject.Find must belong to an active object,
/// or the call returns null and the chained GetComponent throws, ending the sequence at that step.
/// </summary>
public class cottonPadCollider : MonoBehaviour
{
    /// <summary>
    /// Played at the start of every trigger entry, before the sheet name is checked.
    /// </summary>
    public AudioSource draggingSound;
    public AudioSource machineSound;
    /// <summary>
    /// Played only once, when the sheet4 branch ends, just before workDone starts.
    /// </summary>
    public AudioSource workDoneSound;
    /// <summary>
    /// Must carry a UnityEngine.UI.Image, because each sheet branch steps its fillAmount from 0 to
    /// 1 and then resets it to 0; the image needs the Filled type for the stepping to be visible.
    /// </summary>
    public GameObject cottonPad;


    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Because this returns IEnumerator, Unity runs it as a coroutine, so each wait pauses only
    /// this sequence. Another entry during a running sequence starts a second coroutine alongside
    /// it; disabling each sheet's BoxCollider keeps the same sheet from starting its branch twice.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider col)
    {
        // These hand steps run for any entering collider, even one that matches no sheet name. The
        // Animator is switched off after the move is queued, so its animation cannot keep writing
        // the hand's transform over the iTween values.
        iTween.MoveTo(GameObject.Find("machineHand"), iTween.Hash("x", -2.28f, "y", 2.41f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        GameObject.Find("machineHand").GetComponent<Animator>().enabled = false;
        iTween.RotateTo(GameObject.Find("machineHand"), iTween.Hash("z", 80f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));
        draggingSound.Play();

        // Before the 0.01-step fill loop, the sheet1 branch waits 1.5 + 1.8 + 0.5 + 3 = 6.8 s, and
        // after it 5 + 2 + 3 + 2 = 12 s, so the pipeline runs about 18.8 s plus the fill time.
        if (col.gameObject.name == "sheet1")
        {

            GameObject.Find("particles1").GetComponent<ParticleSystem>().Play();
            // Stops any tween still running on the sheet, such as the looping 1.1 scale pulse
            // started when a sheet is offered, so that it does not fight the scale and moves
            // below.
            iTween.Stop(GameObject.Find("sheet1"));
            iTween.ScaleTo(GameObject.Find("sheet1"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

            // Removing Drag takes the sheet out of the player's hands, and disabling its collider
            // stops it from entering this trigger again.
            Destroy(col.gameObject.GetComponent<Drag>());
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            // This move lasts 2 s, but after only 1.5 s a new move and a shrink to zero are
            // started, so the sheet turns toward (0.68, 1.28) before it reaches (-3.05, 2.04).
            iTween.MoveTo(GameObject.Find("sheet1"), iTween.Hash("x", -3.05f, "y", 2.04f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.5f);
            iTween.MoveTo(GameObject.Find("sheet1"), iTween.Hash("x", 0.68f, "y", 1.28f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("sheet1"), iTween.Hash("x", 0f, "y", 0f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.8f);
            // After the 1.8 s wait the sheet is already at scale 0; this restores it to full size
            // in 0.1 s before the shaking step.
            iTween.ScaleTo(GameObject.Find("sheet1"), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
            // Order 22 draws the sheet above lower-ordered sprites during the shake; after the
            // shake, order -1 sends it behind them.
            GameObject.Find("sheet1").GetComponent<SpriteRenderer>().sortingOrder = 22;
            yield return new WaitForSeconds(.5f);

            // Uses speed instead of time, so the duration depends on the distance to y 2.75; at
            // speed 100 the ping-pong loop bounces the sheet quickly for the 3 s wait.
            iTween.MoveTo(GameObject.Find("sheet1"), iTween.Hash("y", 2.75f, "speed", 100f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(3f);
            GameObject.Find("sheet1").GetComponent<SpriteRenderer>().sortingOrder = -1;
            GameObject.Find("particles2").GetComponent<ParticleSystem>().Play();
            // Speed 0.3 lowers Image slowly toward y 0.39 while the fill below runs; it is snapped
            // back to y 1.28 at speed 100 once the fill ends.
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 0.39f, "speed", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
            // The loop takes about 100 steps of 0.01, and float rounding may change the last one.
            // A 0.0001 s wait still resumes no sooner than the next frame, so the fill takes
            // roughly 100 frames, not 0.01 s.
            for (float i = 0; i <= 1; i += 0.01f)
            {
                cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = i;
                yield return new WaitForSeconds(0.0001f);
            }
            // The fill is cleared so that the next sheet branch starts again from 0.
            cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
            // The revealed sprite rotates to 178.8 degrees over 4 s and drops to y -0.81 over 5 s;
            // the 5 s wait lets both tweens finish.
            GameObject.Find("anaar1").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 1.28f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(GameObject.Find("anaar1"), iTween.Hash("z", 178.8f, "time", 4f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("anaar1"), iTween.Hash("y", -0.81f, "time", 5f, "easetype", iTween.EaseType.linear, "islocal", true));

            yield return new WaitForSeconds(5f);
            // The next sheet slides to x -3.58 over 2 s, while the conveyor sound and trainWheels1
            // animation run for the matching 2 s wait.
            iTween.MoveTo(GameObject.Find("sheet2"), iTween.Hash("x", -3.58f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
            GameObject.Find("trainWheels1").GetComponent<Animator>().enabled = true;

            yield return new WaitForSeconds(2f);
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
            GameObject.Find("trainWheels1").GetComponent<Animator>().enabled = false;
            // The looping 1.1 pulse together with the new Drag offers sheet2 to the player, and
            // dragging it onto this trigger runs the sheet2 branch.
            iTween.ScaleTo(GameObject.Find("sheet2"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            GameObject.Find("sheet2").AddComponent<Drag>();
            yield return new WaitForSeconds(3f);

            // Parenting anaar1 to shapesLine makes the next shapesLine move carry it along, with
            // the trainWheels animation and belt sound covering the 2 s move.
            GameObject.Find("anaar1").transform.parent = GameObject.Find("shapesLine").transform;
            iTween.MoveTo(GameObject.Find("shapesLine"), iTween.Hash("x", 13.22f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("trainWheels").GetComponent<Animator>().enabled = true;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
            GameObject.Find("trainWheels").GetComponent<Animator>().enabled = false;
        }
      


        // This branch repeats the sheet1 steps for sheet2 and anaar2, but waits 5 s instead of 3 s
        // after offering sheet3, and shifts shapesLine to x 14.67, which is 1.45 beyond the sheet1
        // target of 13.22.
        if (col.gameObject.name == "sheet2")
        {

            GameObject.Find("particles1").GetComponent<ParticleSystem>().Play();
            iTween.Stop(GameObject.Find("sheet2"));
            iTween.ScaleTo(GameObject.Find("sheet2"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            Destroy(col.gameObject.GetComponent<Drag>());
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(GameObject.Find("sheet2"), iTween.Hash("x", -3.05f, "y", 2.04f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.5f);
            iTween.MoveTo(GameObject.Find("sheet2"), iTween.Hash("x", 0.68f, "y", 1.28f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("sheet2"), iTween.Hash("x", 0f, "y", 0f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.8f);
            iTween.ScaleTo(GameObject.Find("sheet2"), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("sheet2").GetComponent<SpriteRenderer>().sortingOrder = 22;
            yield return new WaitForSeconds(.5f);
            iTween.MoveTo(GameObject.Find("sheet2"), iTween.Hash("y", 2.75f, "speed", 100f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(3f);
            GameObject.Find("sheet2").GetComponent<SpriteRenderer>().sortingOrder = -1;
            GameObject.Find("particles2").GetComponent<ParticleSystem>().Play();
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 0.39f, "speed", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
            for (float i = 0; i <= 1; i += 0.01f)
            {
                cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = i;
                yield return new WaitForSeconds(0.0001f);
            }
            cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
            GameObject.Find("anaar2").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 1.28f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(GameObject.Find("anaar2"), iTween.Hash("z", 178.8f, "time", 4f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("anaar2"), iTween.Hash("y", -0.81f, "time", 5f, "easetype", iTween.EaseType.linear, "islocal", true));

            yield return new WaitForSeconds(5f);
            // Offers sheet3 the same way sheet2 was offered, with the pulse and Drag added after
            // the 2 s slide.
            iTween.MoveTo(GameObject.Find("sheet3"), iTween.Hash("x", -3.58f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("trainWheels1").GetComponent<Animator>().enabled = true;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("trainWheels1").GetComponent<Animator>().enabled = false;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
            iTween.ScaleTo(GameObject.Find("sheet3"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            GameObject.Find("sheet3").AddComponent<Drag>();
            yield return new WaitForSeconds(5f);

            // The shapesLine x values are absolute local targets (13.22, 14.67, 16.02), so they
            // must stay in this branch order for each step to push the line further.
            GameObject.Find("anaar2").transform.parent = GameObject.Find("shapesLine").transform;
            iTween.MoveTo(GameObject.Find("shapesLine"), iTween.Hash("x", 14.67f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("trainWheels").GetComponent<Animator>().enabled = true;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("trainWheels").GetComponent<Animator>().enabled = false;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
        }
       
        // This branch repeats the steps for sheet3 and anaar3, offers sheet4, and moves shapesLine
        // on by 1.35 to x 16.02.
        if (col.gameObject.name == "sheet3")
        {

            GameObject.Find("particles1").GetComponent<ParticleSystem>().Play();
            iTween.Stop(GameObject.Find("sheet3"));
            iTween.ScaleTo(GameObject.Find("sheet3"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            Destroy(col.gameObject.GetComponent<Drag>());
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(GameObject.Find("sheet3"), iTween.Hash("x", -3.05f, "y", 2.04f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.5f);
            iTween.MoveTo(GameObject.Find("sheet3"), iTween.Hash("x", 0.68f, "y", 1.28f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("sheet3"), iTween.Hash("x", 0f, "y", 0f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.8f);
            iTween.ScaleTo(GameObject.Find("sheet3"), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("sheet3").GetComponent<SpriteRenderer>().sortingOrder = 22;
            yield return new WaitForSeconds(.5f);
            iTween.MoveTo(GameObject.Find("sheet3"), iTween.Hash("y", 2.75f, "speed", 100f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(3f);
            GameObject.Find("sheet3").GetComponent<SpriteRenderer>().sortingOrder = -1;
            GameObject.Find("particles2").GetComponent<ParticleSystem>().Play();
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 0.39f, "speed", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
            for (float i = 0; i <= 1; i += 0.01f)
            {
                cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = i;
                yield return new WaitForSeconds(0.0001f);
            }
            cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
            GameObject.Find("anaar3").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 1.28f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(GameObject.Find("anaar3"), iTween.Hash("z", 178.8f, "time", 4f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("anaar3"), iTween.Hash("y", -0.81f, "time", 5f, "easetype", iTween.EaseType.linear, "islocal", true));

            yield return new WaitForSeconds(5f);
            iTween.MoveTo(GameObject.Find("sheet4"), iTween.Hash("x", -3.58f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("trainWheels1").GetComponent<Animator>().enabled = true;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("trainWheels1").GetComponent<Animator>().enabled = false;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
            iTween.ScaleTo(GameObject.Find("sheet4"), iTween.Hash("x", 1.1f, "y", 1.1f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            GameObject.Find("sheet4").AddComponent<Drag>();
            yield return new WaitForSeconds(3f);

            GameObject.Find("anaar3").transform.parent = GameObject.Find("shapesLine").transform;
            iTween.MoveTo(GameObject.Find("shapesLine"), iTween.Hash("x", 16.02f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("trainWheels").GetComponent<Animator>().enabled = true;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(2f);
            GameObject.Find("trainWheels").GetComponent<Animator>().enabled = false;
            GameObject.Find("conveyBelt").GetComponent<AudioSource>().Stop();
        }
      
        // The final branch handles sheet4 and anaar4 without offering another sheet, reparenting
        // anaar4 or moving shapesLine; it hides the hand and finishes.
        if (col.gameObject.name == "sheet4")
        {
            GameObject.Find("particles1").GetComponent<ParticleSystem>().Play();
            iTween.Stop(GameObject.Find("sheet4"));
            iTween.ScaleTo(GameObject.Find("sheet4"), iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            Destroy(col.gameObject.GetComponent<Drag>());
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            iTween.MoveTo(GameObject.Find("sheet4"), iTween.Hash("x", -3.05f, "y", 2.04f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.5f);
            iTween.MoveTo(GameObject.Find("sheet4"), iTween.Hash("x", 0.68f, "y", 1.28f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.ScaleTo(GameObject.Find("sheet4"), iTween.Hash("x", 0f, "y", 0f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
            yield return new WaitForSeconds(1.8f);
            iTween.ScaleTo(GameObject.Find("sheet4"), iTween.Hash("x", 1f, "y", 1f, "time", 0.1f, "easetype", iTween.EaseType.linear, "islocal", true));
            GameObject.Find("sheet4").GetComponent<SpriteRenderer>().sortingOrder = 22;
            yield return new WaitForSeconds(.5f);
            iTween.MoveTo(GameObject.Find("sheet4"), iTween.Hash("y", 2.75f, "speed", 100f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
            yield return new WaitForSeconds(3f);
            GameObject.Find("particles2").GetComponent<ParticleSystem>().Play();
            GameObject.Find("sheet4").GetComponent<SpriteRenderer>().sortingOrder = -1;
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 0.39f, "speed", 0.3f, "easetype", iTween.EaseType.linear, "islocal", true));
            for (float i = 0; i <= 1; i += 0.01f)
            {
                cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = i;
                yield return new WaitForSeconds(0.0001f);
            }
            cottonPad.gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
            GameObject.Find("anaar4").GetComponent<SpriteRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("Image"), iTween.Hash("y", 1.28f, "speed", 100f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.RotateTo(GameObject.Find("anaar4"), iTween.Hash("z", 178.8f, "time", 4f, "easetype", iTween.EaseType.linear, "islocal", true));
            iTween.MoveTo(GameObject.Find("anaar4"), iTween.Hash("y", -0.81f, "time", 5f, "easetype", iTween.EaseType.linear, "islocal", true));
            // This waits only 3 s, so anaar4 is still rotating and dropping when the hand is
            // hidden and the completion steps start.
            yield return new WaitForSeconds(3f);
            // Order -1 puts the hand behind lower-ordered sprites instead of disabling it.
            GameObject.Find("machineHand").GetComponent<SpriteRenderer>().sortingOrder = -1;
            workDoneSound.Play();
            // Started as its own coroutine, so its 0.5 s delay runs independently of this one.
            StartCoroutine(workDone());
        }
    }

    /// <summary>
    /// Shows completion half a second after the call: it plays the particle object's sound and the
    /// workDoneP effect, then makes nextBtn usable and visible.
    /// </summary>
    IEnumerator workDone()
    {
        yield return new WaitForSeconds(.5f);

        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        GameObject.Find("workDoneP").GetComponent<ParticleSystem>().Play();
        // The button component and its renderer are switched on together, so the button cannot be
        // clicked while it is invisible.
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().enabled = true;
        // The ping-pong loop pulses nextBtn between its current scale and 1.2 every second, and
        // nothing shown here stops it.
        iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("y", 1.2f, "x", 1.2f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }
	// Update is called once per frame
	void Update () {
	
	}
}
