/*
 * Drives the menu canvas, where each direct child of this RectTransform is a screen stored by name
 * and switched by disabling all screens and then activating one. On first entry it shows
 * LoadingPage for two seconds, then SplashScreen. The static decision flag, set by the Play
 * button, makes later visits skip that sequence. It also matches the sound and music button
 * sprites to the SoundManager flags, toggles background audio, and quits on Escape from the splash
 * screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class UIController : MonoBehaviour
{
    [Space(3.0f)]
    [Header("MOreAppsUrl")]
    public string moreAppsUrl;
    
    [Space(3.0f)]
    [Header("Sound On OFF Sprite")]
    public Sprite SoundOn;
    public Sprite SoundOff;
    
    [Space(3.0f)]
    [Header("Music On Off Sprite")]
    public Sprite Musicon;
    public Sprite MusicOff;
    public GameObject soundOnOff;
    Image soundButtonImage;
    Image musicbuttonImage;
    public GameObject musicOnOff;
    public AudioClip buttonTapAudioClip;
    AudioSource buttonTapAudio;

    /// <summary>
    /// Maps each direct child's name to its GameObject; it is filled in Awake, so duplicate child
    /// names make Add throw.
    /// </summary>
    public Dictionary<string, GameObject> dscreens = new Dictionary<string, GameObject>();
	/// <summary>
	/// Static, so it survives scene loads: false until Play is pressed, after which OnEnable skips
	/// the loading sequence and Start hides LoadingPage.
	/// </summary>
	public static bool decision;
	public bool loadingBarControl;
    /// <summary>
    /// Holds the first UIController to run Awake; later ones do not replace it.
    /// </summary>
    public static UIController instance;

    void Awake()
    {
        foreach (Transform child in GetComponent<RectTransform>())
        {
            dscreens.Add(child.name, child.gameObject);
        }
        // Keep a reference to the instance.
        if (instance == null)
        {
            instance = this;
        }
    }
    void OnEnable()
    {
        // Hides any banner while the menu is open, but only once the Admob singleton exists.
        if(Admob.Instance != null)
            Admob.Instance.HideBannerAd();

        if(!decision){
            StartCoroutine(MainMenuPageActivate());
        }

    }
	// Use this for initialization
	void Start ()
    {
		// On a return visit OnEnable started no coroutine, so LoadingPage is hidden here directly.
		if(decision)
        {
			dscreens["LoadingPage"].SetActive (false);
		}

        Input.multiTouchEnabled = false;
        // The Image lookups happen here, so the sprite-loading methods would hit null references
        // if called before Start.
        soundButtonImage = soundOnOff.GetComponent<Image>();
        musicbuttonImage = musicOnOff.GetComponent<Image>();
        loadDefaultImage();
        MusicloadDefaultImage();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // GetKey is true every frame while Escape is held; only SplashScreen quits, and other
        // pages ignore the key.
        if (Input.GetKey(KeyCode.Escape))
        {
            string visialbeObject = GetCurrentVisiblePage();

            if(visialbeObject.Equals("SplashScreen"))
            {
                Debug.Log("Hello...");
                Application.Quit();
                return;
            }
        }
    }

    /// <summary>
    /// Returns the name of the first active child in hierarchy order, or null when none is active.
    /// </summary>
    public string GetCurrentVisiblePage()
    {
        RectTransform rt = GetComponent<RectTransform>();
        for (int i = 0; i < rt.childCount; i++)
        {
            if (rt.GetChild(i).gameObject.activeSelf)
            {
                return ((rt.GetChild(i).gameObject).name);
            }
        }
        return null;
    }
    public void More_Apps_Button_Clicked()
    {
        SoundManager.instance.ButtonTapAudioPlay();
        Application.OpenURL(moreAppsUrl);
    }

    public void loadDefaultImage()
    {
        if(SoundManager.soundEnable)
        {
            soundButtonImage.sprite = SoundOn;
        }
        else
        {
            soundButtonImage.sprite = SoundOff;
        }
    }
    public void MusicloadDefaultImage()
    {
        if (SoundManager.musicEnable)
        {
            musicbuttonImage.sprite = Musicon;
        }
        else
        {
            musicbuttonImage.sprite = MusicOff;
        }
    }


    public void SoundOnOffClick()
    {
        SoundManager.instance.ButtonTapAudioPlay();
        // soundEnable is only read here, so the next click shows the opposite sprite only if the
        // Pause/Play call updates that flag.
        if (SoundManager.soundEnable)
        {
            soundButtonImage.sprite = SoundOff;

            BackGroundAudioloop.Instance.PauseBGSound();
        }
        else 
        {
            soundButtonImage.sprite = SoundOn;
            BackGroundAudioloop.Instance.PlayBGSound();
        }
    }
    public void MusicOnOffClick()
    {
        SoundManager.instance.ButtonTapAudioPlay();
        if (SoundManager.musicEnable)
        {
            musicbuttonImage.sprite = MusicOff;

            BackGroundAudioloop.Instance.PauseMusicBGSound();
        }
        else
        {
            musicbuttonImage.sprite = Musicon;
            BackGroundAudioloop.Instance.PlayMusicBGSound();
        }
    }
    public void Play_Button_Click()
    {
        SoundManager.instance.ButtonTapAudioPlay();

        Application.LoadLevelAsync("ModeSelection");
        SoundManager.instance.ChangeBackgroundAudio(1);
		// Set so that this menu skips the loading sequence when it is enabled again.
		decision = true;

    }
	/// <summary>
	/// LoadingPage shows at t=0 and SplashScreen replaces it at t=2 s of scaled time, so a
	/// Time.timeScale of 0 would stall the switch.
	/// </summary>
	public IEnumerator MainMenuPageActivate()
    {
        DisableAllScreens();
		dscreens["LoadingPage"].SetActive (true);

        yield return new WaitForSeconds(2.0f);

        DisableAllScreens();
		dscreens["SplashScreen"].SetActive (true);

    }

	public void DisableAllScreens()
    {
		foreach (string key in dscreens.Keys) 
        {
			dscreens [key].SetActive (false);
		}
	}
}
