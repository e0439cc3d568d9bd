using UnityEngine;
using UnityEngine.UI; // สำหรับ Image ของ UI

/// <summary>
/// Back-key popup. While it is shown, the main page buttons are hidden, and they come back when the
/// popup is dismissed.
/// </summary>
public class ExitPopUp : MonoBehaviour
{
    public GameObject ExitPopBg; // Panel สำหรับ popup
    public GameObject playOfMainPage; // ปุ่มเล่นหน้าหลัก
    public GameObject rateOfMainPage; // ปุ่มให้คะแนน
    public GameObject moreFunOfMainPage; // ปุ่มเพิ่มเติม
    public AudioSource buttonAudioSource;
    public AudioClip buttonClickSound;

    public string RateUs_Android; // URL ให้คะแนน Android
    public string MoreFun_Android; // URL เพิ่มความสนุก Android
    public string RateUs_iOS; // URL ให้คะแนน iOS (ถ้ามี)
    public string MoreFun_iOS; // URL เพิ่มความสนุก iOS (ถ้ามี)

    public Color[] arrayOfColors = new Color[7]; // Array ของสี 7 สี ใน Inspector แทน

    // ใช้ Start สำหรับ Initialize สถานะ popup
    void Start()
    {
        // The popup starts hidden, so the first Escape press is what opens it.
        ExitPopBg.SetActive(false);
    }

    // ใช้ Update สำหรับตรวจสอบปุ่ม Escape
    void Update()
    {
        // GetKey stays true every frame the key is held. The activeSelf check stops the colour
        // being re-picked each frame while the popup is open.
        if (Input.GetKey(KeyCode.Escape) && !ExitPopBg.activeSelf)
        {
            // ตั้งสีสุ่มสำหรับ background popup
            ExitPopBg.GetComponent<Image>().color = arrayOfColors[Random.Range(0, arrayOfColors.Length)];
            // The integer Random.Range excludes its upper bound, so any colour slot can be chosen.
            // An empty arrayOfColors would throw above.
            Debug.Log("Exit Button Pressed"); // ดีบัก

            ExitPopBg.SetActive(true);

            // ซ่อนปุ่มหลักถ้ากำหนดไว้
            if (playOfMainPage != null)
                playOfMainPage.SetActive(false);

            if (rateOfMainPage != null)
                rateOfMainPage.SetActive(false);

            if (moreFunOfMainPage != null)
                moreFunOfMainPage.SetActive(false);
        }
    }

    // ปุ่ม Yes: ปิดแอป
    public void YesButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        // Application.Quit has no effect in the Unity editor.
        Application.Quit();
    }

    // ปุ่ม No: ปิด popup และแสดงปุ่มหลักใหม่
    public void NoButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        // The tint goes back to white while the popup is hidden. The next Escape press picks a
        // fresh colour.
        ExitPopBg.GetComponent<Image>().color = Color.white;
        ExitPopBg.SetActive(false);

        if (playOfMainPage != null)
            playOfMainPage.SetActive(true);

        if (rateOfMainPage != null)
            rateOfMainPage.SetActive(true);

        if (moreFunOfMainPage != null)
            moreFunOfMainPage.SetActive(true);
    }

    // ปุ่ม Rate เปิด URL ให้คะแนน
    public void rateButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.OpenURL(RateUs_Android);
    }

    // ปุ่ม More Fun เปิด URL เพิ่มความสนุก
    public void moreFunButton()
    {
        buttonAudioSource.PlayOneShot(buttonClickSound);
        Application.OpenURL(MoreFun_Android);
    }
}
