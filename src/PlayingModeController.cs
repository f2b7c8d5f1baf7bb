/*
 * Singleton for the play screen. Each enable makes the ball body kinematic, clears
 * controlBouncingBall and shows a banner ad when Admob exists. Start pins leftBound and rightBound
 * to the bottom corners of the main camera's view. Every button handler stops sounds, shows an
 * interstitial when possible, plays the tap sound, writes the chosen mode to GameManager, sets a
 * background track and loads the Preloader scene.
 */
using UnityEngine;
using System.Collections;

public class PlayingModeController : MonoBehaviour
{

	public GameObject bouncingBall;   
	public static PlayingModeController instance;
	/// <summary>
	/// Cleared on enable and set true by IdleCharacterAnimation whenever the baby starts a
	/// reaction.
	/// </summary>
	public bool controlBouncingBall;

	public Camera camera;
	public GameObject leftBound;
	public GameObject rightBound;

	private Transform target;
	void Awake()
	{
		instance=this;
	}

	void OnEnable()
	{
		BallModeController.instance.rigid.isKinematic=true;
		controlBouncingBall=false;
		// With no Admob instance, no banner shows; the button handlers skip their ads the same way.
		if(Admob.Instance!=null)
		{
			Admob.Instance.ShowBannerAd();
		}
	}
	// Use this for initialization
	void Start () 
	{
		// A viewport z of 0 puts each bound at the camera's own depth; x 0 and 1 are the left and
		// right edges, y 0 the bottom.
		leftBound.transform.position=Camera.main.ViewportToWorldPoint(new Vector3(0,0,0));
		rightBound.transform.position=Camera.main.ViewportToWorldPoint(new Vector3(1,0,0));
	}
	public void BackButton()
	{
		SoundManager.instance.StopAllSound();
		SoundManager.instance.StopShakingSound();
		if(Admob.Instance!=null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection=GameManager.ModeSelection.ModeBack;
		SoundManager.instance.ChangeBackgroundAudio(1);
		StartCoroutine("LoadFeedScreen");
	}
	public void PlayingModeButton()
	{
		if(Admob.Instance!=null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.StopShakingSound();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection=GameManager.ModeSelection.PlayingMode;
		SoundManager.instance.ChangeBackgroundAudio(1);
		StartCoroutine("LoadFeedScreen");
	}
	public void SleepingModeButton()
	{
		SoundManager.instance.StopToySceneSound();
		SoundManager.instance.StopShakingSound();
		// Only this handler picks track 4, and it does so before the ad rather than after the mode
		// is set.
		SoundManager.instance.ChangeBackgroundAudio(4);
		if(Admob.Instance!=null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection=GameManager.ModeSelection.SleepingMode;
		StartCoroutine("LoadFeedScreen");
	}
	public void NappyChangeModeButton()
	{
		SoundManager.instance.StopToySceneSound();
		SoundManager.instance.StopShakingSound();
		if(Admob.Instance!=null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection=GameManager.ModeSelection.NappyMode;
		SoundManager.instance.ChangeBackgroundAudio(1);
		StartCoroutine("LoadFeedScreen");
	}
	public void FeedChangeModeButton()
	{
		SoundManager.instance.StopToySceneSound();
		SoundManager.instance.StopShakingSound();
		if(Admob.Instance!=null)
			Admob.Instance.ShowInterstitialAd();
		SoundManager.instance.ButtonTapAudioPlay();
		GameManager.instance.modeSelection=GameManager.ModeSelection.FeedingMode;
		SoundManager.instance.ChangeBackgroundAudio(1);
		StartCoroutine("LoadFeedScreen");
	}
	/// <summary>
	/// Every handler ends here, so the scene loaded is always Preloader; the mode stored in
	/// GameManager just before is what tells the choices apart.
	/// </summary>
	IEnumerator LoadFeedScreen()
	{
		yield return new WaitForSeconds(0.01f);
		Application.LoadLevelAsync("Preloader");
	}
} // class
