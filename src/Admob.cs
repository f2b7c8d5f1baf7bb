using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Singleton kept across scene loads, so only one banner and one interstitial are ever requested.
/// </summary>
public class Admob : MonoBehaviour
{
    private static Admob instance = null;
    public static Admob Instance { get { return instance; } }

    public string bannerAdID = "ca-app-pub-0000000000000000/0000000000";
    public string interstitialAdID = "ca-app-pub-0000000000000000/0000000001";

    public BannerView bannerView;
    public InterstitialAd interstitial;

    // Use this for initialization
    private void Awake()
    {
        //Make single GameObject -
        if (instance != null && instance != this)
        {
            // A copy created when a scene loads again removes itself and returns before requesting
            // any ads.
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
        RequestBanner();
        RequestInterstitial();
    }

    public void ShowBannerAd()
    {
        // bannerView is set by RequestBanner in Awake, so call this only after Awake has run.
        bannerView.Show();

    }

    public void HideBannerAd()
    {
        bannerView.Hide();
    }

    public void ShowInterstitialAd()
    {
        if (interstitial != null)
        {
            // If the AdMob interstitial is not loaded, Unity Ads is tried instead.
            if (interstitial.IsLoaded())
                interstitial.Show();
            else
            {

                if (Advertisement.IsReady())
                    Advertisement.Show();
                else
                {
                    // When neither network has an ad ready, the AdMob interstitial is rebuilt with
                    // a fresh request so a later call may find one loaded.
                    interstitial.Destroy();
                    RequestInterstitial();
                }
            }
        }
        else
        {
            // With no AdMob interstitial, only Unity Ads is tried and nothing new is requested.
            if (Advertisement.IsReady())
                Advertisement.Show();
        }
    }

    /// <summary>
    /// Create an AdRequest object, initialize a banner ad based on the AdMob banner ad visibility setting
    /// </summary>
    void RequestBanner()
    {
        #region Banner Request
        string adUnitId = bannerAdID;

        // Create a smart banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Load a banner ad.
        AdRequest request;

        request = new AdRequest.Builder().Build();

        // Subscribing before LoadAd means even a quick load still reaches BannerLoaded.
        bannerView.AdLoaded += BannerLoaded;
        bannerView.LoadAd(request);
        #endregion
    }


    /// <summary>
    /// This function is called when a banner has loaded an ad from the AdMob network
    /// </summary>
    /// <param name="sender"></param> Object sending the event
    /// <param name="args"></param> Arguments sent from the event
    public void BannerLoaded(object sender, System.EventArgs args)
    {
        ShowHideBanner();
    }

    /// <summary>
    /// Shows or hides the banner ad, as appropriate.
    /// </summary>
    public void ShowHideBanner()
    {
        if (bannerView != null)
        {
            Debug.Log(UIController.instance.GetCurrentVisiblePage());
            // The banner is hidden only on the page named "SplashScreen". UIController.instance
            // must exist by the time the banner loads.
            if (UIController.instance.GetCurrentVisiblePage().Equals("SplashScreen"))
            {
                bannerView.Hide();
            }
            else
            {
                bannerView.Show();
            }
        }
    }

    /// <summary>
    /// Destroys the closed interstitial and requests a new one.
    /// </summary>
    /// <param name="sender"></param> Object sending the event
    /// <param name="args"></param> Arguments sent from the event
    public void InterstitialAdClosed(object sender, System.EventArgs args)
    {
        // Each interstitial is shown once, so the closed one is destroyed and a new one is
        // requested at once.
        interstitial.Destroy();
        RequestInterstitial();
        print("InterstitialAdClosed event received.");
    }

    public void InterstitialAdLoaded(object sender, System.EventArgs args)
    {
        print("InterstitialAdLoad event received.");
    }

    public void InterstitialAdOpen(object sender, System.EventArgs args)
    {
        print("InterstitialAdOpen event received.");
    }

    public void InterstitialAdLoadFailed(object sender, AdFailedToLoadEventArgs args)
    {
        print("InterstitialAdLoadFailed event received." + args.Message);
    }

    #region Interstitial Request
    void RequestInterstitial()
    {
        string adUnitId = interstitialAdID;


        // A new InterstitialAd gets its own handlers. Callers destroy the old one before calling
        // this.
        interstitial = new InterstitialAd(adUnitId);

        // Load an interstitial ad.
        AdRequest request;

        request = new AdRequest.Builder().Build();

        interstitial.AdLoaded += InterstitialAdLoaded;
        interstitial.AdClosed += InterstitialAdClosed;
        interstitial.AdOpened += InterstitialAdOpen;
        interstitial.AdFailedToLoad += InterstitialAdLoadFailed;

        interstitial.LoadAd(request);
    }
    #endregion
}
