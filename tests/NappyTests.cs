/*
 * These tests play the Nappy scene through simulated swipes, drags, taps and clock steps, then
 * check sprite names, playing clips and which objects exist at set moments. Each test starts from
 * a fresh scene via Scenes.Open. N2 and N3 first replay the earlier stages with TakeOff and
 * BinAndWipe, so each test only asserts its own stage. The Player.Run waits are timed so an
 * animation or delay has finished before the next assertion. N4 hands a button table to
 * PressModeButtons, which checks the mode each button stores and the scene loaded afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static NappyScene;

public class NappyTests : WorldTest
{
    [Fact]
    public void N1_FourSwipesTakeTheDirtyNappyOff()
    {
        Scenes.Open("Nappy");
        Assert.True(Sound.Playing("nappyChangeCrySound_Clip"));
        // Three of the four take-off swipes go left, right and down. Each has the frame prefix the
        // baby must show right after it, and a 3.6 s wait so that step's animation ends before the
        // next swipe.
        var steps = new (Vector2 from, Vector2 by, string frames, float wait)[]
        {
            (Left, new Vector2(-2, 0), "babyFirstTouch", 3.6f),
            (Right, new Vector2(2, 0), "babySecondTouch", 3.6f),
            (Bottom, new Vector2(0, -1.5f), "babyThirdTouch", 3.6f),
        };
        foreach (var s in steps)
        {
            Swipe(s.from, s.by);
            Assert.True(Sound.Playing("nappyTakeoff_Clip"));
            // After 0.15 s the new frame sequence has begun, and StartsWith accepts any frame of
            // it.
            Player.Run(0.15f);
            Assert.StartsWith(s.frames, BabySprite);
            Player.Run(s.wait);
        }
        // Either the finger hint or the opening collider must be present before the fourth swipe.
        Assert.True(GameObject.Find("Finger") != null || GameObject.Find("ColliderToOpenNappy") != null);
        Swipe(OpenNappy, new Vector2(0, -1.5f));
        Assert.True(Sound.Playing("nappyChangeDiaperOut_Clip"));
        Assert.Equal("withoutNappy", BabySprite);
        Player.Run(0.3f);
        // The dirty nappy holds this exact position at 0.3 s. By 0.5 s it has been replaced by
        // DirtyNappyTwo.
        Assert.Equal(new Vector3(0.03f, -2.53f, 0.01f), GameObject.Find("DirtyNappy").transform.position);
        Player.Run(0.2f);
        Assert.Null(GameObject.Find("DirtyNappy"));
        Assert.NotNull(GameObject.Find("DirtyNappyTwo"));
        Assert.StartsWith("babyFourthTouch", BabySprite);
    }

    [Fact]
    public void N2_BinTheNappyThenWipeTheBabyClean()
    {
        Scenes.Open("Nappy");
        TakeOff();
        Player.Run(0.7f);
        // This drop misses the bin, and the assertion after the 0.6 s wait shows the nappy goes
        // back to its start.
        Player.Drag(DirtyNappy, new Vector2(-4, 2));
        Player.Run(0.6f);
        Assert.Equal((Vector3)DirtyNappy, GameObject.Find("DirtyNappyTwo").transform.position);
        Player.Drag(DirtyNappy, Bin);
        Assert.True(Sound.Playing("nappyToTrash_Clip"));
        Assert.Null(GameObject.Find("DirtyNappyTwo"));
        Player.Run(0.6f);
        // Binning sends the tissue box to BoxDestination within 0.6 s, and the FingerWipe hint
        // appears 2.1 s after that.
        Assert.Equal((Vector3)BoxDestination, GameObject.Find("TissueBox").transform.position);
        Player.Run(2.1f);
        Assert.NotNull(GameObject.Find("FingerWipe"));

        Player.Tap(BoxDestination);
        Assert.NotNull(GameObject.Find("tissue_paper"));
        SpriteRenderer potty = GameObject.Find("Potty").GetComponent<SpriteRenderer>();
        Player.Press(Tissue);
        Player.Move(Potty, 3);
        // One arrival at the potty lowers its alpha only part way, to between 0.8 and 0.9, so
        // several passes are needed.
        Assert.InRange(potty.color.a, 0.8f, 0.9f);
        // Passes repeat until CleanNappy appears (Unity's bool conversion treats a missing object
        // as false), with a limit of 20 so the loop always ends.
        for (int wipe = 0; wipe < 20 && !GameObject.Find("CleanNappy"); wipe++)
        {
            Player.Move(Potty + new Vector2(2, 0), 3);
            Player.Move(Potty, 3);
        }
        Player.Release();
        Assert.True(potty.color.a <= 0);
        Assert.True(Sound.Playing("nappyChangeNewDiaper_Clip"));
        Assert.NotNull(GameObject.Find("CleanNappy"));
        Assert.Null(GameObject.Find("TissueBox"));

        // The finger's wipe hint starts each pass from the same spot, so its stroke keeps its length.
        FingerPointingDirection hints = FingerPointingDirection.inst;
        // The running hint coroutine is stopped first so it cannot move the finger while the rest
        // position is recorded.
        hints.StopAllCoroutines();
        hints.finalFingerPos = new Vector3(2, -2.4f, 0);
        Vector3 rest = hints.finger.transform.position;
        hints.StartCoroutine("Wipe");
        Player.Run(6f);
        Assert.False(hints.finger.activeSelf);
        Assert.Equal(rest, hints.finger.transform.position);
    }

    [Fact]
    public void N3_CleanNappyOnThreeWearSwipesThenTwoTapsReloadTheScene()
    {
        Scenes.Open("Nappy");
        TakeOff();
        BinAndWipe();
        // Dropping the clean nappy on the open spot snaps it to (0, -1.2, 0), hides its renderer,
        // shows the Head and switches the baby to characterSpr.
        Player.Drag(CleanNappy, OpenNappy);
        Player.Run(0.6f);
        Assert.Equal(new Vector3(0, -1.2f, 0), GameObject.Find("CleanNappy").transform.position);
        Assert.False(GameObject.Find("CleanNappy").GetComponent<SpriteRenderer>().enabled);
        Assert.NotNull(GameObject.Find("Head"));
        Assert.Equal("characterSpr", BabySprite);
        Swipe(Bottom, new Vector2(0, -1.5f));

        // The wear swipes run the take-off directions in reverse: up from the bottom, then
        // right-to-left, then left-to-right.
        var phases = new (Vector2 from, Vector2 by, string frames)[]
        {
            (Bottom, new Vector2(0, 1.5f), "babyWearPhaseOne"),
            (Right, new Vector2(-2, 0), "babyWearPhaseTwo"),
            (Left, new Vector2(2, 0), "babyWearPhaseThree"),
        };
        foreach (var p in phases)
        {
            Swipe(p.from, p.by);
            Assert.True(Sound.Playing("nappyTakeon_Clip"));
            Player.Run(0.15f);
            Assert.StartsWith(p.frames, BabySprite);
            Player.Run(1.2f);
        }
        // Exactly one Heart(Clone) renderer exists after the third wear swipe.
        Assert.Single(Object.FindObjectsOfType<SpriteRenderer>(), r => r.name == "Heart(Clone)");
        Assert.StartsWith("babySmiling", BabySprite);
        Player.Run(1f);

        // The first tap plays the laugh. The second tap, 1.5 s later, leads after 3.3 s to the
        // reset sprite, the fart sound and the smoke.
        Player.Tap(Character);
        Assert.True(Sound.Playing("nappyChangeLaughSound_Clip"));
        Player.Run(1.5f);
        Player.Tap(Character);
        Player.Run(3.3f);
        Assert.Equal("resetCharacterprite", BabySprite);
        Assert.True(Sound.Playing("nappyChangeFartSound_Clip"));
        Assert.NotNull(GameObject.Find("Smoke"));
        Player.Run(2f);
        // Two seconds later the scene has reloaded: the InputManager holds withoutNappy again and
        // the Head is gone.
        Assert.Equal("Nappy", Player.Scene);
        Assert.Equal("withoutNappy", Object.FindObjectsOfType<InputManager>()[0].withoutNappy.name);
        Assert.Null(GameObject.Find("Head"));
    }

    [Fact]
    public void N4_ButtonsStoreTheModeAndLoadThePreloader()
    {
        // Each row pairs a button name with the mode it must store and the scene that should load
        // next.
        PressModeButtons("Nappy", typeof(NappyScreenController), () => { }, "nappyChangeCrySound_Clip", new[]
        {
            ("BackButton", GameManager.ModeSelection.ModeBack, "ModeSelection", -1, true),
            ("PlayingModeButton", GameManager.ModeSelection.PlayingMode, "Toy", -1, true),
            ("SleepingModeButton", GameManager.ModeSelection.SleepingMode, "Sleep", 3, true),
            ("NappyChangeModeButton", GameManager.ModeSelection.NappyMode, "Nappy", -1, true),
            ("FeedChangeModeButton", GameManager.ModeSelection.FeedingMode, "Feed", -1, true),
        });
    }
}
