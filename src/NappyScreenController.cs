/*
 * Handles the buttons of the nappy-change screen. Each button silences the sounds of the scenes it
 * leaves and shows an interstitial ad when Admob.Instance exists. It then plays the tap sound,
 * stores the chosen mode in GameManager.instance.modeSelection and starts loading the Preloader
 * scene through LoadFeedScreen. A banner ad is shown every time the screen object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NappyScreenController : MonoBehaviour
{
	private void OnEnable()
	{
		// With no Admob instance, no banner shows; the button handlers skip their ads the same way.
		if (Admob.Instance != null)
		{
			Admob.Instance.ShowBannerAd();
		}
	}

	private void Start()
	{
	}

	/// <summary>
	/// Unlike the mode buttons, this one stops every sound first and records ModeBack as the
	/// selection.
	/// </summary>
	public void BackButton()
	{
		SoundManager.instance.StopAllSound();
		SoundManager.instance.NappyChangeStopCrySound();
		if (Admob.Instance != null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection = GameManager.ModeSelection.ModeBack;
		StartCoroutine("LoadFeedScreen");
	}

	public void PlayingModeButton()
	{
		SoundManager.instance.NappyChangeStopCrySound();
		SoundManager.instance.StopNappySceneSound();
		SoundManager.instance.StopSleepSceneSound();
		if (Admob.Instance != null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection = GameManager.ModeSelection.PlayingMode;
		StartCoroutine("LoadFeedScreen");
	}

	public void SleepingModeButton()
	{
		SoundManager.instance.NappyChangeStopCrySound();
		SoundManager.instance.StopNappySceneSound();
		SoundManager.instance.StopSleepSceneSound();
		// Sleeping mode is the only button that also switches the background track, here to index
		// 3.
		SoundManager.instance.ChangeBackgroundAudio(3);
		if (Admob.Instance != null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection = GameManager.ModeSelection.SleepingMode;
		StartCoroutine("LoadFeedScreen");
	}

	public void NappyChangeModeButton()
	{
		// Nappy mode stops the cry and sleep sounds but leaves the nappy-scene sound running.
		SoundManager.instance.NappyChangeStopCrySound();
		SoundManager.instance.StopSleepSceneSound();
		if (Admob.Instance != null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection = GameManager.ModeSelection.NappyMode;
		StartCoroutine("LoadFeedScreen");
	}

	public void FeedChangeModeButton()
	{
		SoundManager.instance.NappyChangeStopCrySound();
		SoundManager.instance.StopNappySceneSound();
		SoundManager.instance.StopSleepSceneSound();
		if (Admob.Instance != null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection = GameManager.ModeSelection.FeedingMode;
		StartCoroutine("LoadFeedScreen");
	}

	private IEnumerator LoadFeedScreen()
	{
		// The wait means the load starts on a later frame than the tap. The coroutine is started
		// by its string name, so renaming it breaks every button.
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("Preloader");
	}
}
