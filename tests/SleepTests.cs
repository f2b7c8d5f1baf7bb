/*
 * These tests play the Sleep scene: getting the baby covered, rocking the bed, night turning to
 * morning, the wish that loads a mode, and the mode buttons. Some tests call Player.Reset and
 * Scenes.Open again partway through to check another route from a clean scene. Every timing
 * matches the animation and delay lengths the assertions wait for. The swipe speed thresholds set
 * in SleepScene decide which Rock calls count as rocks and which only make the baby dizzy.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static SleepScene;

public class SleepTests : WorldTest
{
    [Fact]
    public void S1_TheBabyYawnsGetsColdAndIsCovered()
    {
        Scenes.Open("Sleep");
        // A tap straight after opening only starts the sleeping idle loop. The yawn needs a tap
        // 3.1 s in.
        Player.Tap(Character);
        Player.Run(0.3f);
        Assert.StartsWith("idleSleepAnimationSprite", BabySprite);
        Player.Run(2.8f);
        Player.Tap(Character);
        Player.Run(0.3f);
        Assert.StartsWith("babySleepingYawnSprite", BabySprite);
        Player.Run(0.6f);
        Assert.StartsWith("babyColdAnimationSprite", BabySprite);
        Assert.True(Sound.Playing("sleepSceneCold_Clip"));
        Player.Run(1.5f);
        // By now the blanket has slid from -12 to its waiting spot at the Blanket point.
        Assert.Equal(new Vector3(-6, 0, 0), GameObject.Find("Blanket").transform.position);

        Player.Drag(Blanket, BlanketTrigger);
        Assert.False(Sound.Playing("sleepSceneCold_Clip"));
        Assert.True(GameObject.Find("RockFinger").GetComponent<Animation>().IsPlaying("BabyBedMovementIndication"));
        Player.Run(0.5f);
        // Once dropped, the blanket slides to rest at (0.19, -4.36) and its collider is turned
        // off, so it cannot be dragged again.
        Assert.Equal(new Vector3(0.19f, -4.36f, 0), GameObject.Find("Blanket").transform.position);
        Assert.False(GameObject.Find("Blanket").GetComponent<Collider2D>().enabled);
        Assert.NotNull(GameObject.Find("IndicaterFinger"));
        Player.Run(0.7f);
        Assert.StartsWith("idleSleepAnimationSprite", BabySprite);

        // A tap on the blanket where it lies covers the baby too.
        Player.Reset();
        Scenes.Open("Sleep");
        Player.Run(3.1f);
        Player.Tap(Character);
        Player.Run(2.5f);
        Player.Tap(Blanket);
        Player.Run(0.5f);
        Assert.Equal(new Vector3(0.19f, -4.36f, 0), GameObject.Find("Blanket").transform.position);
        Assert.True(BabyCharacterAnimation.instance.controlBabyColdAnimation);

        // Shown again after the yawn began, the baby plays its sleeping idle loop once more.
        Player.Reset();
        Scenes.Open("Sleep");
        Player.Run(3.1f);
        Player.Tap(Character);
        Player.Run(0.3f);
        BabyCharacterAnimation.instance.gameObject.SetActive(false);
        BabyCharacterAnimation.instance.gameObject.SetActive(true);
        Player.Run(0.7f);
        Assert.StartsWith("idleSleepAnimationSprite", BabySprite);
    }

    [Fact]
    public void S2_FiveSlowRocksBringTheCurtainAndSnoringAFastOneIsDizzy()
    {
        Scenes.Open("Sleep");
        Cover();
        // Three frames is fast enough to count as dizzy: no rock is counted, and the eye, stars
        // and dizzy sound appear.
        Rock(1, 3);
        Assert.Equal(0, BedMove.instance.bedCounter);
        Assert.NotNull(GameObject.Find("Eye"));
        Assert.NotNull(GameObject.Find("Stars"));
        Assert.True(Sound.Playing("sleepSceneDizzy_Clip"));
        Player.Run(1.5f);
        for (int rock = 1; rock <= 5; rock++)
        {
            // Odd rocks swipe right to left and even rocks left to right, each over 30 frames so
            // they are slow rocks.
            Rock(rock % 2 == 0 ? 1 : -1, 30);
            // The sway sound and the counter are checked on rocks one to four only.
            Assert.True(Sound.Playing("sleepSceneSwayOne_Clip") || rock == 5);
            if (rock < 5) Assert.Equal(rock, BedMove.instance.bedCounter);
            // After the first rock only 0.1 s passes, so the extra swipe below lands while the 1 s
            // bed clip is still running.
            Player.Run(rock == 1 ? 0.1f : 1f);
            if (rock == 1)
            {
                // Another swipe before the bed's animation has completed is not counted.
                Rock(1, 12);
                Assert.Equal(1, BedMove.instance.bedCounter);
                Player.Run(1f);
            }
        }
        // The fifth rock brings in the curtain rope. Zzz and snoring follow 3.2 s later.
        Assert.NotNull(GameObject.Find("BabySleepButton_Click"));
        Assert.Null(GameObject.Find("Zzz"));
        Player.Run(3.2f);
        Assert.NotNull(GameObject.Find("Zzz"));
        Assert.True(Sound.Playing("sleepSceneSnore_Clip"));

        // In one long fast back-and-forth press, each stretch is timed on its own: every one is
        // dizzy, and none counts as a rock.
        Player.Reset();
        Scenes.Open("Sleep");
        Cover();
        Player.Press(Indicator - new Vector2(1, 0));
        // The pointer stays down for 24 alternating 2-unit moves of 4 frames each, then lifts
        // once.
        for (int stretch = 0; stretch < 24; stretch++) Player.Move(Indicator + new Vector2(stretch % 2 == 0 ? 1 : -1, 0), 4);
        Player.Release();
        Assert.Equal(0, BedMove.instance.bedCounter);
    }

    [Fact]
    public void S3_NightMorningAndAWishLoadsItsMode()
    {
        Scenes.Open("Sleep");
        Cover();
        // The same five slow rocks as S2, each followed by 1 s so every bed clip completes.
        for (int rock = 0; rock < 5; rock++) { Rock(rock % 2 == 0 ? 1 : -1, 30); Player.Run(1f); }
        Player.Run(4.5f);
        Player.Tap(Rope);
        Player.Run(1.6f);
        Assert.StartsWith("night_background", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Player.Run(1.5f);
        Assert.NotNull(GameObject.Find("Angel"));
        Assert.NotNull(GameObject.Find("StarAnimate"));
        Assert.NotNull(GameObject.Find("Clock"));

        Player.Tap(Clock);
        Assert.True(Sound.Playing("sleepSceneClock_Clip"));
        // Tapping the clock removes the blanket and angel at once, before the morning background
        // arrives 1.2 s later.
        Assert.Null(GameObject.Find("Blanket"));
        Assert.Null(GameObject.Find("Angel"));
        Player.Run(1.2f);
        Assert.StartsWith("morning_background", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Null(GameObject.Find("Zzz"));
        Assert.False(Sound.Playing("sleepSceneSnore_Clip"));
        Assert.True(BedMove.instance.controlzzzAnimation);
        Player.Run(0.3f);
        Assert.NotNull(GameObject.Find("Thought"));
        // Exactly one of the three thought items is present.
        Assert.Single(new[] { "ThoughtRattle", "ThoughtNappy", "ThoughtMilk" }, n => GameObject.Find(n) != null);

        Player.Tap(Wishes[1]);
        Assert.Equal(GameManager.ModeSelection.NappyMode, GameManager.instance.modeSelection);
        // Each Step advances one scene load: first the preloader, then the stored mode's scene.
        Player.Step();
        Assert.Equal("Preloader", Player.Scene);
        Player.Step();
        Assert.Equal("Nappy", Player.Scene);
    }

    [Fact]
    public void S4_ButtonsStoreTheModeAndLoadThePreloader()
    {
        // The Sleep row differs from the others in its last two values, and this test passes a
        // setup action that starts the snore clip.
        PressModeButtons("Sleep", typeof(SleepingModeController), () => SoundManager.instance.SleepSceneSnoreSound(), "sleepSceneSnore_Clip", new[]
        {
            ("BackButton", GameManager.ModeSelection.ModeBack, "ModeSelection", 1, true),
            ("PlayingModeButton", GameManager.ModeSelection.PlayingMode, "Toy", 1, true),
            ("SleepingModeButton", GameManager.ModeSelection.SleepingMode, "Sleep", 4, false),
            ("NappyChangeModeButton", GameManager.ModeSelection.NappyMode, "Nappy", 1, true),
            ("FeedChangeModeButton", GameManager.ModeSelection.FeedingMode, "Feed", 1, true),
        });
    }
}
