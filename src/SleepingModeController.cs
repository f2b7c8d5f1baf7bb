/*
 * Sends the player from this scene to another mode. Each button handler adjusts sound through
 * SoundManager, shows an Admob interstitial if the ad singleton exists, plays a tap sound, stores
 * the chosen mode in GameManager's modeSelection, and then loads the "Preloader" scene through a
 * short coroutine. Enabling the component stops the nappy-change cry sound and shows a banner ad.
 * modeSelection is the shared state that code running after the Preloader scene is left to read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SleepingModeController : MonoBehaviour {

    void OnEnable() {
        SoundManager.instance.NappyChangeStopCrySound ();
        // Only the ad singleton is null-checked; SoundManager and GameManager instances must
        // already exist.
        if (Admob.Instance != null)
        {
            Admob.Instance.ShowBannerAd ();
        }
    }


    void Start () {

    }

    public void BackButton(){
        // Back stops every sound, whereas the mode buttons stop only the sleep-scene sound.
        SoundManager.instance.StopAllSound ();
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd ();
        SoundManager.instance.ButtonTapAudioPlay ();
        GameManager.instance.modeSelection = GameManager.ModeSelection.ModeBack;
        SoundManager.instance.ChangeBackgroundAudio (1);
        StartCoroutine (LoadFeedScreen ());

    }

    public void PlayingModeButton(){
        SoundManager.instance.StopSleepSceneSound ();
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd ();
        SoundManager.instance.ButtonTapAudioPlay ();
        GameManager.instance.modeSelection = GameManager.ModeSelection.PlayingMode;
        SoundManager.instance.ChangeBackgroundAudio (1);
        StartCoroutine (LoadFeedScreen ());
    }

    public void SleepingModeButton(){
        // This is the only handler that keeps sleep-scene sound running and picks background audio
        // 4 instead of 1.
        SoundManager.instance.ChangeBackgroundAudio (4);
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd ();
        SoundManager.instance.ButtonTapAudioPlay ();
        GameManager.instance.modeSelection = GameManager.ModeSelection.SleepingMode;
        StartCoroutine (LoadFeedScreen ());
    }

    public void NappyChangeModeButton(){
        SoundManager.instance.StopSleepSceneSound ();
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd ();
        SoundManager.instance.ButtonTapAudioPlay ();
        GameManager.instance.modeSelection = GameManager.ModeSelection.NappyMode;
        SoundManager.instance.ChangeBackgroundAudio (1);
        StartCoroutine (LoadFeedScreen ());
    }

    public void FeedChangeModeButton(){
        SoundManager.instance.StopSleepSceneSound ();
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd ();
        SoundManager.instance.ButtonTapAudioPlay ();
        GameManager.instance.modeSelection = GameManager.ModeSelection.FeedingMode;
        SoundManager.instance.ChangeBackgroundAudio (1);
        StartCoroutine (LoadFeedScreen ());
    }

    IEnumerator LoadFeedScreen(){
        // The wait defers the scene load until after the button handler has returned.
        yield return new WaitForSeconds (0.01f);
        Application.LoadLevelAsync ("Preloader");
    }

}
