/*
 * Handles the mode screen's buttons. Each one plays the tap sound; the mode buttons store the
 * chosen mode in GameManager and load the Preloader scene asynchronously, while the home button
 * loads NewBornBabyCare. Every ad call first checks Admob.Instance for null, so the buttons still
 * work when no ad instance exists. Enabling the screen shows the banner after one second.
 */
using UnityEngine;
using System.Collections;

public class ModeScreenController : MonoBehaviour {

    public GameObject modeSelectionScreen;
    public GameObject preloader;
    public bool loadingBarControl;

    public static ModeScreenController instance;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        StartCoroutine("DelayAdmobBanner");
    }


    public void CharacterSelection_HomeButton()
    {
        // Home hides the banner before leaving, while the mode buttons show an interstitial
        // instead.
        if (Admob.Instance != null)
            Admob.Instance.HideBannerAd();
        SoundManager.instance.ButtonTapAudioPlay();
        Application.LoadLevelAsync("NewBornBabyCare");
        SoundManager.instance.ChangeBackgroundAudio(0);
    }

    public void FeedingModeButtonClick()
    {
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
        SoundManager.instance.ButtonTapAudioPlay();
        // The mode is stored before the scene load starts.
        GameManager.instance.modeSelection = GameManager.ModeSelection.FeedingMode;
        Application.LoadLevelAsync("Preloader");

    }

    public void NappyModeButtonClick()
    {
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.NappyMode;
        Application.LoadLevelAsync("Preloader");
    }

    public void SleepModeButtonClick()
    {
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.SleepingMode;
        Application.LoadLevelAsync("Preloader");
        // Among the mode buttons, only the sleep mode changes the background audio.
        SoundManager.instance.ChangeBackgroundAudio(3);
    }

    public void PlayModeButtonClick()
    {
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.PlayingMode;
        Application.LoadLevelAsync("Preloader");
    }

    /// <summary>
    /// If no ad instance exists, the coroutine ends at once without waiting.
    /// </summary>
    IEnumerator DelayAdmobBanner()
    {
        if (Admob.Instance != null)
        {
            yield return new WaitForSeconds(1f);
            Admob.Instance.ShowBannerAd();
        }
    }

}
