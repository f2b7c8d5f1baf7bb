// Stand-in for the Google Mobile Ads SDK: a plain ad network that contacts nothing. A request is
// answered on a later frame by AdLoaded, or by AdFailedToLoad while a test has set
// AdRequest.FailureMessage. The banner's shown state is readable.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class AdRequest
    {
        /// <summary>Set by a test to make every later request fail with this message.</summary>
        public static string FailureMessage;

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }

        internal static void Answer(Action loaded, Action<string> failed, Func<bool> destroyed)
        {
            Player.NextFrame(() =>
            {
                if (destroyed()) return;
                if (FailureMessage != null) failed(FailureMessage); else loaded();
            });
        }
    }

    public class BannerView
    {
        bool destroyed, loaded, visible = true;
        public event EventHandler<EventArgs> AdLoaded;
        /// <summary>What a player would see: loaded, not hidden and not destroyed.</summary>
        public bool IsShown { get { return loaded && visible && !destroyed; } }
        public string AdUnitId { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            AdRequest.Answer(() => { loaded = true; if (AdLoaded != null) AdLoaded(this, EventArgs.Empty); }, m => { }, () => destroyed);
        }
        public void Show() { visible = true; }
        public void Hide() { visible = false; }
        public void Destroy() { destroyed = true; }
    }

    public class InterstitialAd
    {
        bool loaded, destroyed;
        public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
        public bool Shown { get; private set; }
        public bool IsDestroyed { get { return destroyed; } }

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            AdRequest.Answer(
                () => { loaded = true; if (AdLoaded != null) AdLoaded(this, EventArgs.Empty); },
                m => { if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = m }); },
                () => destroyed);
        }
        public bool IsLoaded() { return loaded && !destroyed; }
        public void Show()
        {
            if (!IsLoaded()) return;
            Shown = true;
            if (AdOpened != null) AdOpened(this, EventArgs.Empty);
            if (AdClosed != null) AdClosed(this, EventArgs.Empty);
        }
        public void Destroy() { destroyed = true; }
    }
}
