/*
 * Keeps menu-wide sound, music and coin-sound switches in static fields, which outlive this
 * object, and slides a settings bar between two marker positions. Start matches the mute and
 * unmute buttons to the current switches, and the mute handlers change the buttons and the
 * switches together.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    /// <summary>
    /// These fields are static, so a choice made here stays in force in later scenes until it is
    /// changed.
    /// </summary>
    public static bool isSound = true;
    public static bool isMusic = true;
    public static bool isCoinSound = true;

    bool settingPopupShow;
    bool settingPopupHide;

    public GameObject SettingBar;
    public GameObject SettingBarPosUp;
    public GameObject SettingBarPosDown;
    public GameObject MuteBtn;
    public GameObject UnMuteBtn;
    public GameObject MuteBtnMusic;
    public GameObject UnMuteBtnMusic;
    // Use this for initialization
    void Start () {
        if (isSound)
        {
            MuteBtn.SetActive(true);
            UnMuteBtn.SetActive(false);
        }
        else
        {
            MuteBtn.SetActive(false);
            UnMuteBtn.SetActive(true);
        }
        if (isMusic)
        {
            MuteBtnMusic.SetActive(true);
            UnMuteBtnMusic.SetActive(false);
        }
        else
        {
            MuteBtnMusic.SetActive(false);
            UnMuteBtnMusic.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
		// Lerp with 8 * deltaTime moves the bar a fixed share of the remaining gap each frame,
		// about 13% at 60 frames per second, so it eases in and approaches the target without
		// landing exactly on it.
		if(settingPopupShow)
        {
            Vector3 settingPosition =  new Vector3(SettingBarPosDown.transform.position.x, SettingBarPosDown.transform.position.y, SettingBarPosDown.transform.position.z);
            SettingBar.transform.position = Vector3.Lerp(SettingBar.transform.position, settingPosition, 8 * Time.deltaTime);
        }
        if (settingPopupHide)
        {
            Vector3 settingPosition = new Vector3(SettingBarPosUp.transform.position.x, SettingBarPosUp.transform.position.y, SettingBarPosUp.transform.position.z);
            SettingBar.transform.position = Vector3.Lerp(SettingBar.transform.position, settingPosition, 8 * Time.deltaTime);
        }
    }

    /// <summary>
    /// Each of these two methods clears the other flag, so only one Lerp runs at a time, and Update
    /// keeps pulling toward that target every frame.
    /// </summary>
    public void SettingPopShow()
    {
        settingPopupHide = false;
        settingPopupShow = true;
    }

    public void SettingPopHide()
    {
        settingPopupHide = true;
        settingPopupShow = false;
    }

    public void MuteSound()
    {
        // Muting sound also turns off coin sound, while music is left alone.
        MuteBtn.SetActive(false);
        UnMuteBtn.SetActive(true);
        isSound = false;
        isCoinSound = false;
    }

    public void UnMuteSound()
    {
        MuteBtn.SetActive(true);
        UnMuteBtn.SetActive(false);
        isSound = true;
        isCoinSound = true;
    }

    public void MuteMusic()
    {
        MuteBtnMusic.SetActive(false);
        UnMuteBtnMusic.SetActive(true);
        isMusic = false;
    }

    public void UnMuteMusic()
    {
        MuteBtnMusic.SetActive(true);
        UnMuteBtnMusic.SetActive(false);
        isMusic = true;
    }
}
