/*
 * Holds the Sound helper, which the other test classes share, and the tests for the home scene.
 * These cover loading page and splash timing, the sound and music switches and their saved prefs,
 * the more-apps link and escape handling. They also cover SoundManager's clip sources, the ad
 * paths through Admob and the JSON extension methods. Sound.Playing finds a clip by name among the
 * AudioSources on the SoundManager object, so a test can check one effect without knowing which
 * source carries it. Tests of saved settings reset with keepPrefs, so PlayerPrefs survive, and
 * then launch again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public static class Sound
{
    /// <summary>Whether the SoundManager source holding the clip of that field name is playing.</summary>
    public static bool Playing(string clipField)
    {
        // Compares AudioClip.name with the string. It is false when no source has that clip, when
        // the clip is unassigned or when it is stopped; any one playing source is enough for true.
        return SoundManager.instance.gameObject.GetComponents<AudioSource>().Any(s => s.clip != null && s.clip.name == clipField && s.isPlaying);
    }

    /// <summary>
    /// The background music source, reached through BackGroundAudioloop.Instance.
    /// </summary>
    public static AudioSource Music { get { return BackGroundAudioloop.Instance.bgAudio; } }
}

public class HomeTests : WorldTest
{
    static UIController UI { get { return UIController.instance; } }
    static Sprite ButtonSprite(GameObject button) { return button.GetComponent<Image>().sprite; }

    [Fact]
    public void H1_LoadingPageForTwoSecondsThenSplashAndSkippedAfterPlay()
    {
        // The loading page holds for 2 s: it is still shown at 1.9 s, and the splash shows at 2.05
        // s.
        Scenes.Launch();
        Assert.Equal("LoadingPage", UI.GetCurrentVisiblePage());
        Wait(1.9f);
        Assert.Equal("LoadingPage", UI.GetCurrentVisiblePage());
        Wait(0.15f);
        Assert.Equal("SplashScreen", UI.GetCurrentVisiblePage());

        // After Play and then the Home button, the home scene opens straight on the splash screen,
        // with no loading page.
        UI.Play_Button_Click();
        Player.Step();
        Assert.Equal("ModeSelection", Player.Scene);
        ModeScreenController.instance.CharacterSelection_HomeButton();
        Player.Step();
        Assert.Equal(Scenes.Home, Player.Scene);
        Assert.Equal("SplashScreen", UI.GetCurrentVisiblePage());
    }

    [Fact]
    public void H2_SoundSwitchIsSavedRestoredAndSilencesEffects()
    {
        Scenes.Launch();
        Assert.True(SoundManager.soundEnable);
        // Switching sound off clears the static soundEnable, swaps the button sprite and saves the
        // string "false" under MusicSoundEnable.
        UI.SoundOnOffClick();
        Assert.False(SoundManager.soundEnable);
        Assert.Equal(UI.SoundOff, ButtonSprite(UI.soundOnOff));
        Assert.Equal("false", PlayerPrefs.GetString("MusicSoundEnable"));

        Player.Reset(keepPrefs: true);
        Scenes.Launch();
        Player.Step();
        Assert.False(SoundManager.soundEnable);
        Assert.Equal(UI.SoundOff, ButtonSprite(UI.soundOnOff));
        // With sound off, an effect call plays nothing; once sound is back on, the same call
        // plays.
        SoundManager.instance.RightFootSound();
        Assert.False(Sound.Playing("charTouchRightFoot_Clip"));

        UI.SoundOnOffClick();
        Assert.True(SoundManager.soundEnable);
        Assert.Equal(UI.SoundOn, ButtonSprite(UI.soundOnOff));
        SoundManager.instance.RightFootSound();
        Assert.True(Sound.Playing("charTouchRightFoot_Clip"));
    }

    [Fact]
    public void H3_MusicSwitchPausesTheBackgroundAndIsRestored()
    {
        Scenes.Launch();
        Assert.True(Sound.Music.isPlaying);
        // The music switch pauses the background source and saves "false" under MusicEnable, a key
        // separate from the sound switch; a relaunch starts with the music still paused.
        UI.MusicOnOffClick();
        Assert.False(Sound.Music.isPlaying);
        Assert.False(SoundManager.musicEnable);
        Assert.Equal(UI.MusicOff, ButtonSprite(UI.musicOnOff));
        Assert.Equal("false", PlayerPrefs.GetString("MusicEnable"));

        Player.Reset(keepPrefs: true);
        Scenes.Launch();
        Assert.False(Sound.Music.isPlaying);
        Assert.Equal(UI.MusicOff, ButtonSprite(UI.musicOnOff));
        UI.MusicOnOffClick();
        Assert.True(Sound.Music.isPlaying);
        Assert.Equal(UI.Musicon, ButtonSprite(UI.musicOnOff));
    }

    [Fact]
    public void H4_MoreAppsOpensTheUrl()
    {
        Scenes.Launch();
        UI.More_Apps_Button_Clicked();
        // Exactly one URL, moreAppsUrl, is expected among the opened ones.
        Assert.Equal(new[] { UI.moreAppsUrl }, Player.OpenedUrls);
    }

    [Fact]
    public void H5_PlayLoadsModeSelectionWithTheSecondClip()
    {
        Scenes.Launch();
        // 2.1 s passes the loading page; Play loads ModeSelection and switches the background
        // music to bgAudio[1].
        Wait(2.1f);
        UI.Play_Button_Click();
        Player.Step();
        Assert.Equal("ModeSelection", Player.Scene);
        Assert.Same(SoundManager.instance.bgAudio[1], Sound.Music.clip);
        Assert.True(Sound.Music.isPlaying);
    }

    [Fact]
    public void H6_EscapeQuitsOnlyOnTheSplashScreen()
    {
        Scenes.Launch();
        // Escape held during the loading page does not quit; held again after 2.1 s, on the
        // splash, it does.
        Player.HoldKey(KeyCode.Escape, true);
        Player.Step();
        Assert.False(Player.QuitRequested);
        Player.HoldKey(KeyCode.Escape, false);
        Wait(2.1f);
        Player.HoldKey(KeyCode.Escape, true);
        Player.Step();
        Assert.True(Player.QuitRequested);
    }

    [Fact]
    public void X1_SoundSwitchboard()
    {
        Scenes.Launch();
        SoundManager sound = SoundManager.instance;
        // One source per clip, and a playing effect is not restarted.
        sound.RightFootSound();
        // Right and left foot play together, so each clip has its own source.
        sound.LeftFootSound();
        Assert.True(Sound.Playing("charTouchRightFoot_Clip") && Sound.Playing("charTouchLeftFoot_Clip"));
        Wait(0.6f);
        sound.RightFootSound();
        Wait(0.5f);
        Assert.False(Sound.Playing("charTouchRightFoot_Clip"));

        // Each Stop group stops its own scene's sources only.
        sound.FeedSceneEatFoodSound();
        sound.NappyChangeCrySound();
        sound.StopFeedSceneSound();
        Assert.False(Sound.Playing("feedSceneEatFood_Clip"));
        Assert.True(Sound.Playing("nappyChangeCrySound_Clip"));
        // StopAllSound also silences the nappy source, and the two feed effects started right
        // after it then sound together.
        sound.StopAllSound();
        Assert.False(Sound.Playing("nappyChangeCrySound_Clip"));
        sound.FeedSceneWantToEatSound();
        sound.FeedSceneFoodToDeskSound();
        Assert.True(Sound.Playing("feedSceneWantToEat_Clip") && Sound.Playing("feedSceneFoodToDesk_Clip"));

        // The background clip is swapped only while music is on.
        sound.ChangeBackgroundAudio(2);
        Assert.Same(sound.bgAudio[2], Sound.Music.clip);
        UIController.instance.MusicOnOffClick();
        // With music off, ChangeBackgroundAudio(3) leaves bgAudio[2] in place and the source stays
        // paused.
        sound.ChangeBackgroundAudio(3);
        Assert.Same(sound.bgAudio[2], Sound.Music.clip);
        Assert.False(Sound.Music.isPlaying);

        // The shaking loop ticks each second until stopped.
        sound.StartShakingSound();
        // The first tick comes between 0.9 and 1.1 s after the start; 2.5 s after stopping, no
        // tick is playing.
        Wait(0.9f);
        Assert.False(Sound.Playing("shakingSound_AudioClip"));
        Wait(0.2f);
        Assert.True(Sound.Playing("shakingSound_AudioClip"));
        sound.StopShakingSound();
        Wait(2.5f);
        Assert.False(Sound.Playing("shakingSound_AudioClip"));

        // The keepers live across loads, and the copies a new home scene brings destroy themselves.
        GameManager game = GameManager.instance;
        Admob ads = Admob.Instance;
        UIController.instance.Play_Button_Click();
        Player.Step();
        ModeScreenController.instance.CharacterSelection_HomeButton();
        // Two steps give the reloaded home scene's duplicates time to remove themselves before the
        // single-instance counts.
        Player.Step(2);
        Assert.Same(game, GameManager.instance);
        Assert.Same(sound, SoundManager.instance);
        Assert.Same(ads, Admob.Instance);
        Assert.Single(Object.FindObjectsOfType<GameManager>());
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
        Assert.Single(Object.FindObjectsOfType<BackGroundAudioloop>());
        Assert.Single(Object.FindObjectsOfType<Admob>());
    }

    [Fact]
    public void X2_BannerFollowsThePageAndInterstitialBranches()
    {
        // The banner is hidden on launch and shown after one step; with UIController.decision set
        // to true before launch, it stays hidden.
        Scenes.Launch();
        Assert.False(Admob.Instance.bannerView.IsShown);
        Player.Step();
        Assert.True(Admob.Instance.bannerView.IsShown);

        Player.Reset();
        UIController.decision = true;
        Scenes.Launch();
        Player.Step();
        Assert.False(Admob.Instance.bannerView.IsShown);

        // A loaded interstitial is shown, then replaced by a new request.
        InterstitialAd first = Admob.Instance.interstitial;
        // Showing a loaded ad destroys it and stores a fresh request in interstitial.
        Admob.Instance.ShowInterstitialAd();
        Assert.True(first.Shown);
        Assert.True(first.IsDestroyed);
        Assert.NotSame(first, Admob.Instance.interstitial);

        // Not loaded yet: Unity Ads when it is ready, else a new request.
        InterstitialAd second = Admob.Instance.interstitial;
        // With UnityAdsReady, one Unity ad is shown and the same interstitial is kept. Without it,
        // and with the request failing, the old ad is destroyed and, after a step, the failure
        // message is logged.
        Player.UnityAdsReady = true;
        Admob.Instance.ShowInterstitialAd();
        Assert.Equal(1, Player.UnityAdsShown);
        Assert.Same(second, Admob.Instance.interstitial);
        Player.UnityAdsReady = false;
        AdRequest.FailureMessage = "no fill";
        Admob.Instance.ShowInterstitialAd();
        Assert.True(second.IsDestroyed);
        Player.Step();
        Assert.False(Admob.Instance.interstitial.IsLoaded());
        Assert.Contains("InterstitialAdLoadFailed event received.no fill", Player.Logs);
    }

    [Fact]
    public void X3_JsonRoundTripAndWrongRootGivesNull()
    {
        // Through toJson and hashtableFromJson, numbers come back as double (2 becomes 2.0, and
        // the 3 in the list becomes 3.0), while strings and booleans keep their type.
        Hashtable table = new Hashtable { { "name", "baby" }, { "age", 2 }, { "happy", true }, { "toys", new ArrayList { "rattle", 3 } } };
        Hashtable back = table.toJson().hashtableFromJson();
        Assert.Equal("baby", back["name"]);
        Assert.Equal(2.0, back["age"]);
        Assert.Equal(true, back["happy"]);
        Assert.Equal(new ArrayList { "rattle", 3.0 }, back["toys"]);
        // Each parser gives null when the root does not match: object text read by
        // arrayListFromJson, array text read by hashtableFromJson, and unterminated text.
        Assert.Null(table.toJson().arrayListFromJson());

        // A Dictionary<string, string> goes through the same toJson to an object that reads back
        // as a Hashtable.
        string json = new Dictionary<string, string> { { "mode", "Feed" } }.toJson();
        Assert.Equal("Feed", json.hashtableFromJson()["mode"]);
        Assert.Equal(new ArrayList { 1.0, "two" }, "[1, \"two\"]".arrayListFromJson());
        Assert.Null("[1]".hashtableFromJson());
        Assert.Null("{broken".hashtableFromJson());
    }
}
