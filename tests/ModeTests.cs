/*
 * Checks the ModeSelection screen reached from home: banner timing, the four mode buttons through
 * the Preloader into their scenes, the baby's body-part buttons and swipes, and the finger hint
 * timer. It also checks the swipe logger and the reusable effect components on small scenes that
 * each test builds itself. ToModeSelection waits past the loading page, presses Play and steps
 * once, which every mode-screen test needs first. Shown reads the name of the character image's
 * overrideSprite, so assertions can tell which frame sequence is showing by its name prefix. X4
 * and X5 register their scenes from Make calls and then load them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests : WorldTest
{
    static void ToModeSelection()
    {
        Scenes.Launch();
        // 2.1 s clears the 2 s loading page, so Play is pressed on the splash screen as in H5.
        Wait(2.1f);
        UIController.instance.Play_Button_Click();
        Player.Step();
    }

    static CharacterSelectionpageAnimation Baby { get { return CharacterSelectionpageAnimation.instance; } }
    /// <summary>
    /// Gives "" when no override sprite is set, so a StartsWith check fails instead of throwing on
    /// null.
    /// </summary>
    static string Shown { get { Sprite s = Baby.character.GetComponent<Image>().overrideSprite; return s == null ? "" : s.name; } }

    [Fact]
    public void M1_BannerOneSecondAfterTheScreenAndHomeButton()
    {
        // With decision true the banner stays hidden at home, so it comes from the mode screen
        // here: hidden at 0.9 s and shown by 1.1 s.
        UIController.decision = true;
        Scenes.Launch();
        Player.Step();
        Assert.False(Admob.Instance.bannerView.IsShown);
        UIController.instance.Play_Button_Click();
        Player.Step();
        Wait(0.9f);
        Assert.False(Admob.Instance.bannerView.IsShown);
        Wait(0.2f);
        Assert.True(Admob.Instance.bannerView.IsShown);

        // The Home button hides the banner at once, before the next step loads home with
        // bgAudio[0].
        ModeScreenController.instance.CharacterSelection_HomeButton();
        Assert.False(Admob.Instance.bannerView.IsShown);
        Player.Step();
        Assert.Equal(Scenes.Home, Player.Scene);
        Assert.Same(SoundManager.instance.bgAudio[0], Sound.Music.clip);
    }

    [Fact]
    public void M2_ModeButtonsEndInTheirScenesThroughThePreloader()
    {
        ToModeSelection();
        GameManager game = GameManager.instance;
        // Each entry names a public ModeScreenController method that is called by reflection, so
        // renaming one breaks this test when it runs, not when it compiles.
        var modes = new (string button, string scene, GameManager.ModeSelection mode)[]
        {
            ("FeedingModeButtonClick", "Feed", GameManager.ModeSelection.FeedingMode),
            ("NappyModeButtonClick", "Nappy", GameManager.ModeSelection.NappyMode),
            ("SleepModeButtonClick", "Sleep", GameManager.ModeSelection.SleepingMode),
            ("PlayModeButtonClick", "Toy", GameManager.ModeSelection.PlayingMode),
        };
        foreach (var m in modes)
        {
            // The current interstitial is captured first. The button must show it and store the
            // mode; the next step loads Preloader and the one after loads the target scene, with
            // the same GameManager.
            GoogleMobileAds.Api.InterstitialAd ad = Admob.Instance.interstitial;
            Player.Step();
            typeof(ModeScreenController).GetMethod(m.button).Invoke(ModeScreenController.instance, null);
            Assert.True(ad.Shown);
            Assert.Equal(m.mode, GameManager.instance.modeSelection);
            Player.Step();
            Assert.Equal("Preloader", Player.Scene);
            Player.Step();
            Assert.Equal(m.scene, Player.Scene);
            Assert.Same(game, GameManager.instance);
            Assert.NotNull(SoundManager.instance);
            // Only Sleep is checked for its own background clip, bgAudio[3].
            if (m.scene == "Sleep") Assert.Same(SoundManager.instance.bgAudio[3], Sound.Music.clip);
            // Loading ModeSelection directly readies the next button without passing through home.
            Player.Load("ModeSelection");
        }
        Player.Load("Feed");
        // BackButton in Feed returns to ModeSelection within 0.1 s.
        FeedModeController.instance.BackButton();
        Wait(0.1f);
        Assert.Equal("ModeSelection", Player.Scene);
    }

    [Fact]
    public void M3_BodyPartButtonsSwipeAndHeadOverlay()
    {
        ToModeSelection();
        // Each entry pairs a part's button with its frame-name prefix and its clip; the belly
        // plays a nappy-scene clip and the head a sleep-scene clip, and only the head sequence
        // shows the head overlay.
        var parts = new (Action press, string frames, string clip)[]
        {
            (Baby.CharacterLeftLegAnimation_Button, "characterLeftLegSprite", "charTouchLeftFoot_Clip"),
            (Baby.CharacterRightLegAnimation_Button, "characterRightLegSprite", "charTouchRightFoot_Clip"),
            (Baby.CharacterLeftHandAnimation_Button, "characterLeftHandSprite", "charTouchLeftHand_Clip"),
            (Baby.CharacterRightHandAnimation_Button, "characterRightHandSprite", "charTouchRightHand_Clip"),
            (Baby.CharacterBellyAnimation_Button, "characterLaughSprite", "nappyChangeLaughSound_Clip"),
            (Baby.CharacterHeadTouchAnimation_Button, "characterHeadTouchSprite", "sleepSceneDizzy_Clip"),
        };
        foreach (var p in parts)
        {
            p.press();
            Player.Step();
            Assert.StartsWith(p.frames, Shown);
            Assert.True(Sound.Playing(p.clip));
            Assert.Equal(p.frames == "characterHeadTouchSprite", Baby.head.activeSelf);
            // Another button while a sequence plays is ignored, and so is a swipe.
            parts[(Array.IndexOf(parts, p) + 1) % parts.Length].press();
            Player.Drag(new Vector2(-2, 0), new Vector2(2, 0));
            Assert.StartsWith(p.frames, Shown);
            Assert.False(Baby.head.activeSelf && p.frames != "characterHeadTouchSprite");
            Wait(3.5f);
            Assert.StartsWith("characterIdleSprite", Shown);
            Assert.False(Baby.head.activeSelf);
            Wait(3f);
        }
        // A click with a pixel of drift is no swipe, so the button's own frames play.
        Player.PressScreen(new Vector2(600, 300));
        Player.MoveScreen(new Vector2(601, 301), 1);
        Player.Release();
        Baby.CharacterLeftLegAnimation_Button();
        Player.Step();
        Assert.StartsWith("characterLeftLegSprite", Shown);
        Wait(3.5f);
        // A 4-unit vertical drag after the sequence has ended counts as a swipe and shows the
        // swipe frames.
        Player.Drag(new Vector2(0, -2), new Vector2(0, 2));
        Assert.StartsWith("characterSwipeSprite", Shown);
    }

    [Fact]
    public void M4_FingerHintEveryFiveSecondsHiddenDuringASequence()
    {
        ToModeSelection();
        Image finger = FingerIndication.instance.finger.GetComponent<Image>();
        Image indicator = FingerIndication.instance.indicator.GetComponent<Image>();
        // Each round lasts 3.4 + 0.2 + 1.4 = 5.0 s; the hint appears between 3.4 and 3.6 s into
        // it, at one of the points in pos. After two rounds, 3.6 s more (13.6 s in all) shows it
        // again.
        for (int round = 0; round < 2; round++)
        {
            Wait(3.4f);
            Assert.False(finger.enabled);
            Wait(0.2f);
            Assert.True(finger.enabled && indicator.enabled);
            Vector2 at = FingerIndication.instance.fingerIndication.GetComponent<RectTransform>().anchoredPosition;
            Assert.Contains(at, FingerIndication.instance.pos);
            Wait(1.4f);
        }
        Wait(3.6f);
        Assert.True(finger.enabled);
        // A body-part sequence hides finger and indicator at once and keeps the finger hidden for
        // at least the next 4 s.
        Baby.CharacterBellyAnimation_Button();
        Assert.False(finger.enabled || indicator.enabled);
        Wait(4f);
        Assert.False(finger.enabled);
    }

    [Fact]
    public void X4_SwipeLoggerNamesEachDirection()
    {
        // The Swipes scene holds only a camera and a SwipeDetection. Drags of 3 units each log
        // their direction, the right swipe still counts with 0.5 of vertical drift, and the
        // closing tap logs nothing.
        Player.Register("Swipes", () => { Make.Camera(); Make.Obj("Swipe").AddComponent<SwipeDetection>(); });
        Player.Load("Swipes");
        Player.Drag(new Vector2(0, -1), new Vector2(0, 2));
        Player.Drag(new Vector2(0, 1), new Vector2(0, -2));
        Player.Drag(new Vector2(1, 0), new Vector2(-2, 0));
        Player.Drag(new Vector2(-1, 0), new Vector2(2, 0.5f));
        Player.Tap(new Vector2(1, 1));
        Assert.Equal(new[] { "up swipe", "down swipe", "left swipe", "right swipe" }, Player.Logs);
    }

    [Fact]
    public void X5_EffectComponents()
    {
        // kiss and shakeFromStart are captured inside the builder so the test can reach objects
        // created inactive, which GameObject.Find cannot see.
        GameObject kiss = null;
        Shake shakeFromStart = null;
        Player.Register("Effects", () =>
        {
            Make.Camera();
            Make.UI("Button").AddComponent<SelectButtonAnimation>();
            Make.Image("Hand").gameObject.AddComponent<BabyHandFadeOut>();
            Make.Obj("Jelly").AddComponent<JellyEffect>();
            // SortingLayer is expected to put the sprite on the TopLayer sorting layer, keeping
            // order 12.
            Make.Sprite("Top", 0, 0, 0).AddComponent<SortingLayer>().sortingOrder = 12;
            GameObject heart = Make.Sprite("Heart", 0, 0, 0);
            Make.Anim(heart, "PlayingModeKissAnimation");
            // Kiss starts inactive, so its HeartScalingAndFadeOut acts only once the test
            // activates it.
            kiss = Make.Obj("Kiss", 0, 0, null, false);
            kiss.AddComponent<HeartScalingAndFadeOut>().heart = heart;
            Make.Obj("Destroyable").AddComponent<Heart>();
            foreach (string name in new[] { "Grow", "Wobble", "Shake" })
            {
                ItemAnimation item = Make.Obj(name).AddComponent<ItemAnimation>();
                SetCurves(item);
            }
            shakeFromStart = Make.Obj("ShakeFromStart", 0, 0, null, false).AddComponent<Shake>();
            SetCurves(shakeFromStart);
            shakeFromStart.playFromStart = true;
        });
        Player.Load("Effects");
        Transform button = GameObject.Find("Button").transform;
        // SelectButtonAnimation grows the button from near 0 to about half scale at 0.5 s, and to
        // full scale by 1.1 s.
        Assert.True(button.localScale.x < 0.05f);
        Wait(0.5f);
        Assert.InRange(button.localScale.x, 0.4f, 0.6f);
        Wait(0.6f);
        Assert.Equal(new Vector3(1, 1, 1), button.localScale);

        // BabyHandFadeOut has already begun fading on load and reaches alpha 0 within 1.5 s.
        Image hand = GameObject.Find("Hand").GetComponent<Image>();
        Assert.InRange(hand.color.a, 0.01f, 0.99f);
        Wait(1.5f);
        Assert.Equal(0f, hand.color.a);

        // Over 200 frames the jelly's x scale swings between about 1.0 and 1.1; min starts at 2
        // and max at 0, so the first frame replaces both.
        float min = 2, max = 0;
        for (int i = 0; i < 200; i++) { Player.Step(); float x = GameObject.Find("Jelly").transform.localScale.x; min = Math.Min(min, x); max = Math.Max(max, x); }
        Assert.InRange(min, 1f, 1.01f);
        Assert.InRange(max, 1.09f, 1.1f);

        SpriteRenderer top = GameObject.Find("Top").GetComponent<SpriteRenderer>();
        Assert.Equal("TopLayer", top.sortingLayerName);
        Assert.Equal(12, top.sortingOrder);

        Transform heart = GameObject.Find("Heart").transform;
        kiss.SetActive(true);
        // Activating kiss sets the heart to half scale at once; the kiss animation plays by 0.2 s,
        // and the heart ends at scale 3 by 0.8 s.
        Assert.Equal(0.5f, heart.localScale.x);
        Wait(0.2f);
        Assert.True(heart.GetComponent<Animation>().IsPlaying("PlayingModeKissAnimation"));
        Wait(0.6f);
        Assert.Equal(new Vector3(3, 3, 3), heart.localScale);

        // ShrinkNGrow and Shake add their curves to the base scale and position, Wobble tilts by
        // 25 degrees a unit; a second request while one runs does nothing.
        ItemAnimation grow = GameObject.Find("Grow").GetComponent<ItemAnimation>();
        ItemAnimation wobble = GameObject.Find("Wobble").GetComponent<ItemAnimation>();
        ItemAnimation shaking = GameObject.Find("Shake").GetComponent<ItemAnimation>();
        // getBase records each item's base transform, which the curves are added to, so it runs
        // before any animation starts.
        foreach (ItemAnimation item in new[] { grow, wobble, shaking }) item.getBase();
        // At 0.5 s the SetCurves peaks give x 1 + 0.5 and y 1 + 0.25 for grow; wobble tilts 25 x 1
        // degrees, and shake moves x by about 0.5.
        grow.ShrinkNGrow();
        grow.Wobble();
        wobble.Wobble();
        shaking.Shake();
        Wait(0.5f);
        Assert.InRange(grow.transform.localScale.x, 1.45f, 1.5f);
        Assert.InRange(grow.transform.localScale.y, 1.2f, 1.25f);
        Assert.Equal(Quaternion.identity, grow.transform.localRotation);
        Assert.Equal(Quaternion.AngleAxis(25, new Vector3(0, 0, 1)), wobble.transform.localRotation);
        Assert.InRange(shaking.transform.localPosition.x, 0.45f, 0.5f);
        Wait(0.6f);
        // By 1.1 s all three have finished and grow's scale is back near 1, since every curve
        // returns to 0 at t = 1.
        Assert.False(grow.isAnimationRunning || wobble.isAnimationRunning || shaking.isAnimationRunning);
        Assert.InRange(grow.transform.localScale.x, 1f, 1.05f);

        // A stopped animation lets the next one start.
        grow.ShrinkNGrow();
        Wait(0.2f);
        // Stopped at 0.2 s, ShrinkNGrow no longer blocks, so the Wobble that follows runs and
        // reaches 25 degrees 0.5 s later.
        grow.StopShrinkNGrow();
        grow.Wobble();
        Wait(0.5f);
        Assert.Equal(Quaternion.AngleAxis(25, new Vector3(0, 0, 1)), grow.transform.localRotation);

        // Shake with playFromStart starts itself.
        Shake fromStart = shakeFromStart;
        fromStart.gameObject.SetActive(true);
        Wait(0.5f);
        Assert.True(fromStart.isAnimationRunning);
        Assert.InRange(fromStart.transform.localPosition.x, 0.45f, 0.5f);

        // The object is gone after one step.
        GameObject.Find("Destroyable").GetComponent<Heart>().Destroy();
        Player.Step();
        Assert.Null(GameObject.Find("Destroyable"));
    }

    /// <summary>
    /// Every curve starts and ends at 0 over animationTime 1 s, so each animation leaves its item
    /// on its base. At t = 0.5 the main curve peaks at 1, X at 0.5 and Y at 0.25, while Z stays 0.
    /// </summary>
    static void SetCurves(ItemAnimation item)
    {
        item.animationTime = 1f;
        item.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
        item.animationCurveX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.5f), new Keyframe(1, 0));
        item.animationCurveY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 0.25f), new Keyframe(1, 0));
        item.animationCurveZ = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
    }
}
