using UnityEngine;
using System.Collections;

public class FeedModeController : MonoBehaviour
{
    public GameObject heart;
    public static FeedModeController instance;
    void Awake()
    {
        instance = this;
    }
    void OnEnable() {
#if UNITY_ANDROID
        if (Admob.Instance != null)
        {
            Admob.Instance.ShowBannerAd();
        }
#endif
    }
    void Start() {

    }

    public void BackButton()
    {
        SoundManager.instance.StopAllSound();
#if UNITY_ANDROID
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
#endif
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.ModeBack;
        StartCoroutine("LoadFeedScreen");

    }

    public void PlayingModeButton()
    {
        SoundManager.instance.StopFeedSceneSound();
#if UNITY_ANDROID
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
#endif
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.PlayingMode;
        StartCoroutine("LoadFeedScreen");
    }

    public void SleepingModeButton()
    {
        SoundManager.instance.StopFeedSceneSound();
        SoundManager.instance.ChangeBackgroundAudio(4);
#if UNITY_ANDROID
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
#endif
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.SleepingMode;
        StartCoroutine("LoadFeedScreen");
    }

    public void NappyChangeModeButton()
    {
        SoundManager.instance.StopFeedSceneSound();
#if UNITY_ANDROID
        if (Admob.Instance != null)
            Admob.Instance.ShowInterstitialAd();
#endif
        SoundManager.instance.ButtonTapAudioPlay();
        GameManager.instance.modeSelection = GameManager.ModeSelection.NappyMode;
        StartCoroutine("LoadFeedScreen");
    }

    IEnumerator LoadFeedScreen()
    {
        yield return new WaitForSeconds(0.01f);
        Application.LoadLevelAsync("Preloader");
    }
}
