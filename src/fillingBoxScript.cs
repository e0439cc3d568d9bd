/*
 * Handles drops for two packing steps, picking the step from this object's own name. On the
 * trolley, each of box1 to box3 that enters is locked, shrunk and slid into its slot, and the
 * third starts the truck departure; on the filling box, bouquets are placed the same way and the
 * third enables the box sides. Both steps count through shared GameManager counters and look up
 * scene objects by name, so those names must exist or GetComponent on the missing result throws.
 */
using UnityEngine;
using System.Collections;

public class fillingBoxScript : MonoBehaviour
{
    public AudioSource workDoneSOund;
    public AudioSource draggingSound;
    public AudioSource trukSound;

    private void Start()
    {
        // No initialization required here.
    }

    private void OnTriggerEnter(Collider col)
    {
        // A name matching neither branch makes the trigger do nothing.
        if (transform.name == "trali")
        {
            if (col.gameObject.name == "box1" || col.gameObject.name == "box2" || col.gameObject.name == "box3")
            {
                GameObject.Find("truckParticles").GetComponent<ParticleSystem>().Play();

                iTween.MoveTo(GameObject.Find("truckHand"), iTween.Hash("x", 3.2f, "y", 0.95f, "time", 1f, "easetype", iTween.EaseType.linear, "islocal", true));

                draggingSound.Play();
                // The count rises before the check below; removing Drag and disabling the collider
                // keep the same box from entering and being counted again.
                GameManager.Instance.truckBoxCount += 1;

                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;

                iTween.ScaleTo(col.gameObject, iTween.Hash("x", 0.4429867f, "y", 0.458386, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

                if (col.gameObject.name == "box1")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 4.79f, "y", -0.791, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }
                if (col.gameObject.name == "box2")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 2.58f, "y", -0.791, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                    // Raising box2 to 6 and its stamp to 10 keeps the stamp drawn above the box.
                    col.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 6;
                    GameObject.Find("stamp2").GetComponent<SpriteRenderer>().sortingOrder = 10;
                }
                if (col.gameObject.name == "box3")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 3.84f, "y", -0.791, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }

                // Only the exact value 3 starts workDone, so it runs once for the third distinct
                // box.
                if (GameManager.Instance.truckBoxCount == 3)
                {
                    StartCoroutine(workDone());
                }
            }
        }
        if (transform.name == "fillingBox")
        {
            if (col.gameObject.name == "bouquet1" || col.gameObject.name == "bouquet2" || col.gameObject.name == "bouquet3")
            {
                GameObject.Find("boxParticles").GetComponent<ParticleSystem>().Play();
                GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
                draggingSound.Play();
                // Bouquets use their own counter, separate from truckBoxCount for boxes.
                GameManager.Instance.packingBoxCount += 1;

                Destroy(col.gameObject.GetComponent<Drag>());
                col.gameObject.GetComponent<BoxCollider>().enabled = false;

                iTween.ScaleTo(col.gameObject, iTween.Hash("x", 0.7990329f, "y", 1f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

                if (col.gameObject.name == "bouquet1")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.96f, "y", -1.92f, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }
                if (col.gameObject.name == "bouquet2")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.96f, "y", -1.61f, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }
                if (col.gameObject.name == "bouquet3")
                {
                    iTween.MoveTo(col.gameObject, iTween.Hash("x", 0.96f, "y", -1.32f, "speed", 3f, "easetype", iTween.EaseType.linear, "islocal", true));
                }

                // Every placed bouquet re-enables trainOnBtn and lifts detectingHand to 200; on
                // the third, startPakingBox turns both back off.
                GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = 200;

                if (GameManager.Instance.packingBoxCount == 3)
                {
                    StartCoroutine(startPakingBox());
                }
            }
        }
    }

    /// <summary>
    /// Hides the hint, waits for the last box to finish sliding, parents all three boxes to driver,
    /// scrolls bg left, then after 3.5 seconds drives the truck off and reveals the next button.
    /// </summary>
    private IEnumerator workDone()
    {
        GameObject.Find("truckHand").GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        for (int i = 1; i <= 3; i++)
        {
            // Parenting makes the boxes ride along with the driver's MoveTo below.
            GameObject.Find("box" + i).transform.parent = GameObject.Find("driver").transform;
        }
        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(GameObject.Find("bg"), iTween.Hash("x", -12.18f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

        yield return new WaitForSeconds(3.5f);

        trukSound.Play();

        iTween.MoveTo(GameObject.Find("driver"), iTween.Hash("x", 21.25f, "speed", 2f, "easetype", iTween.EaseType.linear, "islocal", true));

        GameObject.Find("wheels").GetComponent<Animator>().enabled = true;
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().enabled = true;

        GameObject.Find("particle").GetComponent<AudioSource>().Play();
        GameObject.Find("okayParticles3").GetComponent<ParticleSystem>().Play();
        GameObject.Find("nextBtn").GetComponent<SpriteRenderer>().sortingOrder = 50;

        // The next button pulses between its scale and 1.2 every 0.8 seconds.
        iTween.ScaleTo(GameObject.Find("nextBtn"), iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.8f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "islocal", true));
    }

    /// <summary>
    /// After one second, enables the side1 and side3 buttons and shows the side1Hand hint.
    /// </summary>
    private IEnumerator startPakingBox()
    {
        GameObject.Find("hand").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("trainOnBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("detectingHand").GetComponent<SpriteRenderer>().sortingOrder = -1;

        yield return new WaitForSeconds(1f);

        GameObject.Find("side1").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("side3").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("side1Hand").GetComponent<SpriteRenderer>().enabled = true;
    }

    private void Update()
    {
        // No update logic required here.
    }
}
