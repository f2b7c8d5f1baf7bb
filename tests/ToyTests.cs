/*
 * Drives the Toy scene through simulated taps, presses, drags and timed runs, then checks sprite
 * names, playing clips, which objects are active, and where they sit. Each fact opens the scene
 * fresh. The ToyScene statics supply the touch points and the baby's current sprite. Many checks
 * are placed between two waits so that an event is pinned to a time window. Randomness in the
 * surprise box is fixed beforehand through Player.Seed.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static ToyScene;

public class ToyTests : WorldTest
{
    /// <summary>
    /// Throws a NullReferenceException when no active object has this name, because GameObject.Find
    /// returns null then.
    /// </summary>
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
    /// <summary>
    /// False for an inactive object as well as a missing one, since GameObject.Find only returns
    /// active objects.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// Counts active objects with exactly this name, which lets a check find leftover or duplicated
    /// clones.
    /// </summary>
    static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

    [Fact]
    public void T1_BabyTapsAndSwipeOneAtATime()
    {
        Scenes.Open("Toy");
        Player.Run(0.5f);
        Assert.StartsWith("characterIdleSprite", BabySprite);
        // Each row pairs a touch point with the sprite-name prefix and the clip that tapping it
        // should start.
        var limbs = new (Vector2 at, string frames, string clip)[]
        {
            (RightLeg, "characterRightLegSprite", "charTouchRightFoot_Clip"),
            (LeftLeg, "characterLeftLegSprite", "charTouchLeftFoot_Clip"),
            (RightHand, "characterRightHandSprite", "charTouchRightHand_Clip"),
            (LeftHand, "characterLeftHandSprite", "charTouchLeftHand_Clip"),
            (Belly, "characterLaughSprite", "nappyChangeLaughSound_Clip"),
        };
        foreach (var limb in limbs)
        {
            Player.Tap(limb.at);
            Assert.StartsWith(limb.frames, BabySprite);
            Assert.True(Sound.Playing(limb.clip));
            // Another limb while this one plays is ignored.
            Player.Tap(limb.at == Belly ? RightLeg : Belly);
            Assert.StartsWith(limb.frames, BabySprite);
            // 3.2 seconds lets the limb's animation end and idle return before the next limb is
            // tapped.
            Player.Run(3.2f);
            Assert.StartsWith("characterIdleSprite", BabySprite);
        }
        // A two-unit horizontal drag on the baby counts as a swipe.
        Player.Drag(new Vector2(3, 3), new Vector2(5, 3));
        Assert.StartsWith("characterSwipeSprite", BabySprite);
        Player.Run(1f);
        Assert.StartsWith("characterIdleSprite", BabySprite);

        // The ball tapped while a limb plays brings back one idle loop alone.
        Player.Tap(RightLeg);
        Player.Run(0.2f);
        Player.Tap(Ball);
        Player.Run(0.2f);
        // Checking 90 single frames catches any limb frame that flickers back after the ball tap.
        for (int i = 0; i < 90; i++) { Player.Step(); Assert.StartsWith("characterIdleSprite", BabySprite); }
        // Swapped out for a toy, the baby stays busy, and a swipe does nothing.
        IdleCharacterAnimation.instance.EnableDisableGameobject(false);
        // Even after 4.5 seconds a swipe leaves the default sprite, so the disabled idle object
        // stays out of play.
        Player.Run(4.5f);
        Player.Drag(new Vector2(3, 3), new Vector2(5, 3));
        Assert.Equal("defaultSprite", BabySprite);
    }

    [Fact]
    public void T2_RattleShakesThenDropsKissesAndBringsTheHeart()
    {
        Scenes.Open("Toy");
        SoundManager.instance.ToySceneBunnySound();
        // Pressing the rattle stops the bunny clip started just before, hides the icon and shows
        // the shaking rattle.
        Player.Press(Rattle);
        Assert.False(Sound.Playing("toySceneBunny_Clip"));
        Assert.True(Shown("RattleShaking"));
        Assert.False(Shown("RattleIcon"));
        Player.Run(0.5f);
        Assert.StartsWith("clappingSprites", BabySprite);
        Assert.StartsWith("onDragGameObject_SpritesForAnimation", GameObject.Find("RattleShaking").GetComponent<SpriteRenderer>().sprite.name);
        Player.Release();
        // The drum's collider is off from the release until the drop sequence ends.
        Assert.False(GameObject.Find("RattleDrum").GetComponent<Collider2D>().enabled);
        Player.Run(0.5f);
        // Half a second after release, the drum rests at a fixed drop point.
        Assert.Equal(new Vector3(0.16f, -1.29f, 0), At("RattleDrum"));
        Assert.True(Sound.Playing("toySceneDropRattle_Clip"));
        Player.Run(2f);
        Assert.True(Shown("RattleDropped"));
        Assert.True(Sound.Playing("toySceneKiss_Clip"));
        // The heart is absent 2.5 seconds after release and shown at 2.8 seconds, which pins its
        // timing to that window.
        Assert.False(Shown("RattleHeart"));
        Player.Run(0.3f);
        Assert.True(Shown("RattleHeart"));
        Assert.StartsWith("characterAnimate_Phase3", BabySprite);
        Player.Run(0.2f);
        Assert.True(GameObject.Find("RattleDrum").GetComponent<Collider2D>().enabled);
        // Once the collider is back, the drum sits where the dropped sprite is.
        Assert.Equal(At("RattleDropped"), At("RattleDrum"));
    }

    /// <summary>
    /// Scans seeds from zero for the first one whose System.Random yields choice on its first
    /// Next(1, 5). Only 1 to 4 can end the loop, because Next(1, 5) never returns 5, so any other
    /// choice loops forever.
    /// </summary>
    static int SeedFor(int choice)
    {
        int seed = 0;
        while (new System.Random(seed).Next(1, 5) != choice) seed++;
        return seed;
    }

    [Fact]
    public void T3_SurpriseBoxLandsOpensAndShowsTheSeededSurprise()
    {
        Scenes.Open("Toy");
        SurpriseBoxController box = SurpriseBoxController.instance;
        // Choice 4 is expected to bring out the clown.
        Player.Seed(SeedFor(4));
        Player.Drag(Box, new Vector2(-2, 2));
        Player.Run(0.5f);
        // Half a second after the drag, the box has landed at the play spot with z 0.
        Assert.Equal(new Vector3(0.11f, -3.2f, 0), At("SurpriseBox"));
        Assert.True(Shown("BoxAfterLerp"));
        Assert.True(Sound.Playing("toySceneOpeningBox_Clip"));
        Player.Run(0.4f);
        Assert.Equal(4, box.choice);
        Assert.True(Shown("Clown(Clone)"));
        Assert.False(Shown("BoxFront"));
        Assert.True(Sound.Playing("toySceneFrightened_Clip"));
        Player.Run(1f);
        // At 1.9 seconds after the drag, the cover sits off to the side at z -2.
        Assert.Equal(new Vector3(-2.39f, -4.15f, -2), At("BoxCover"));
        Player.Run(1.5f);
        // The front is still hidden at 3.4 seconds and back at 3.8. The clown is gone and the
        // collider is off at 4.0, and the cover returns and the collider comes back at 4.6.
        Assert.False(Shown("BoxFront"));
        Player.Run(0.4f);
        Assert.True(Shown("BoxFront"));
        Player.Run(0.2f);
        Assert.False(Shown("Clown(Clone)"));
        Assert.False(box.GetComponent<Collider2D>().enabled);
        Player.Run(0.6f);
        Assert.Equal(new Vector3(0.11f, -3.2f, -2), At("BoxCover"));
        Assert.True(box.GetComponent<Collider2D>().enabled);

        // Grabbed again, the box gives another surprise; each one animates and removes itself.
        var others = new (int choice, string[] spawned, float gone)[]
        {
            (1, new[] { "Butterflies(Clone)", "Flowers(Clone)" }, 6f),
            (2, new[] { "Balloons(Clone)" }, 4.5f),
            (3, new[] { "Bunny(Clone)" }, 9f),
        };
        // Each pass re-seeds and then taps the landed box. After 0.8 seconds it expects exactly
        // one of each clone, and none once that surprise's own lifetime has passed.
        foreach (var o in others)
        {
            Player.Seed(SeedFor(o.choice));
            Player.Tap(new Vector2(0.11f, -3.2f));
            Player.Run(0.8f);
            Assert.Equal(o.choice, box.choice);
            Assert.All(o.spawned, n => Assert.Equal(1, Count(n)));
            Player.Run(o.gone);
            Assert.All(o.spawned, n => Assert.Equal(0, Count(n)));
        }
        // Repeated surprises never move the box off its landing spot.
        Assert.Equal(new Vector3(0.11f, -3.2f, 0), At("SurpriseBox"));
    }

    [Fact]
    public void T4_BubbleGunPicksUpBlowsAndStopsAfterRelease()
    {
        Scenes.Open("Toy");
        Player.Press(Gun);
        Assert.False(Shown("GunIcon"));
        Assert.True(Shown("ToyGun"));
        // The generator is off while the gun is held.
        Assert.False(BubbleGenerator.instance.controlBubbleGenerator);
        Player.Move(Gun + new Vector2(-1, 0), 30);
        Assert.StartsWith("toyGun_spr", GameObject.Find("ToyGun").GetComponent<SpriteRenderer>().sprite.name);
        Assert.StartsWith("characterOnDrag_spr", BabySprite);
        // A bubble is spawned at this fixed offset from the generator while the gun is dragged.
        Vector3 side = At("BubbleGenerator") + new Vector3(1.05f, 0.37f, 0);
        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "Bubble(Clone)" && t.position == side);
        Player.Release();
        // Releasing the gun snaps it straight to GunPark.
        Assert.Equal((Vector3)GunPark, At("BubbleGun"));
        Player.Run(2.3f);
        // The generator is still off 2.3 seconds after release and back on at 2.6 seconds.
        Assert.False(BubbleGenerator.instance.controlBubbleGenerator);
        Player.Run(0.3f);
        Assert.True(BubbleGenerator.instance.controlBubbleGenerator);
        int made = BubbleGenerator.instance.storeBubbleList.Count;
        Player.Run(1f);
        // The bubble list does not grow over the next second, even with the generator flag on.
        Assert.Equal(made, BubbleGenerator.instance.storeBubbleList.Count);
        Player.Run(3f);
        // By 6.6 seconds after release, every bubble clone has been removed.
        Assert.Equal(0, Count("Bubble(Clone)"));
    }

    [Fact]
    public void T5_BallIsReleasedByATapAndStoppedByTheBaby()
    {
        Scenes.Open("Toy");
        Rigidbody2D ball = BallModeController.instance.rigid;
        // The ball starts kinematic, so physics does not move it until it is tapped.
        Assert.True(ball.isKinematic);
        Player.Tap(Ball);
        Assert.False(ball.isKinematic);
        Assert.True(Shown("BallObject"));
        Assert.False(Shown("BallIcon"));
        Assert.True(Sound.Playing("toySceneBall_Clip"));
        Player.Run(1f);
        Assert.False(ball.isKinematic);
        Player.Tap(Belly);
        // A belly tap makes the ball kinematic again, stopping it.
        Assert.True(ball.isKinematic);
    }

    [Fact]
    public void T6_EachResetPutsItsToySetBack()
    {
        // The three variants and the toys of their sets: box, rattle, gun.
        var sets = new[] { (box: true, rattle: true, gun: false), (box: true, rattle: false, gun: true), (box: false, rattle: true, gun: true) };
        for (int variant = 0; variant < 3; variant++)
        {
            var set = sets[variant];
            // Each pass starts from Player.Reset and a freshly opened scene, so each of the three
            // resets is checked on its own.
            Player.Reset();
            Scenes.Open("Toy");
            Player.Run(0.1f);
            // The box is given 0.6 seconds to land before the other toys are tapped.
            if (set.box) { Player.Drag(Box, new Vector2(-2, 2)); Player.Run(0.6f); }
            if (set.rattle) Player.Tap(Rattle);
            if (set.gun) Player.Tap(Gun);
            Player.Tap(Ball);
            Player.Run(0.3f);
            // Resets[variant] is the reset point for that variant; the checks below expect every
            // toy, icon and ball flag back at its start.
            Player.Tap(Resets[variant]);
            Assert.Equal("character_spr", BabySprite);
            Assert.True(Shown("BallIcon"));
            Assert.False(Shown("BallObject"));
            Assert.True(BallModeController.instance.rigid.isKinematic);
            Assert.False(BallModeController.instance.onHitAtStart);
            Assert.Equal((Vector3)Ball, At("Ball"));
            Assert.True(Shown("BoxIcon") && Shown("RattleIcon") && Shown("GunIcon"));
            Assert.Equal((Vector3)Box, At("SurpriseBox"));
            Assert.Equal((Vector3)Rattle, At("RattleDrum"));
            Assert.Equal((Vector3)Gun, At("BubbleGun"));
            Assert.False(SurpriseBoxController.instance.controlDragging);
            // The rattle's stopped routines never bring its heart.
            Player.Run(3f);
            Assert.False(Shown("RattleHeart"));
        }
    }

    [Fact]
    public void T7_DraggableItemGrowsWhileHeld()
    {
        Scenes.Open("Toy");
        Transform teddy = GameObject.Find("Teddy").transform;
        Player.Press(Teddy);
        // While the teddy is held, its scale is 1.3.
        Assert.Equal(new Vector3(1.3f, 1.3f, 1), teddy.localScale);
        Player.Move(new Vector2(2, -3));
        Assert.Equal(new Vector3(2, -3, 0), teddy.position);
        Player.Move(new Vector2(40, -3));
        // Moving far to the right stops the teddy at x 13.
        Assert.Equal(13f, teddy.position.x);
        Player.Release();
        // Releasing the teddy restores scale 1.
        Assert.Equal(new Vector3(1, 1, 1), teddy.localScale);
    }

    [Fact]
    public void T8_ButtonsStoreTheModeAndLoadThePreloader()
    {
        // Each row names a button, the mode it should store and a scene name. The remaining two
        // fields are passed through to PressModeButtons as given.
        PressModeButtons("Toy", typeof(PlayingModeController), () => SoundManager.instance.ToySceneBunnySound(), "toySceneBunny_Clip", new[]
        {
            ("BackButton", GameManager.ModeSelection.ModeBack, "ModeSelection", 1, true),
            ("PlayingModeButton", GameManager.ModeSelection.PlayingMode, "Toy", 1, false),
            ("SleepingModeButton", GameManager.ModeSelection.SleepingMode, "Sleep", 4, true),
            ("NappyChangeModeButton", GameManager.ModeSelection.NappyMode, "Nappy", 1, true),
            ("FeedChangeModeButton", GameManager.ModeSelection.FeedingMode, "Feed", 1, true),
        });
    }
}
