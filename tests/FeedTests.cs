/*
 * Drives the Feed scene with simulated presses, drags and waits, and checks the baby's sprite, the
 * sounds that play, the item panel's slide and the hearts spawned for each of the four foods. Each
 * test opens the scene fresh, picks an item through the panel and then plays that food's gestures
 * in order. Later steps depend on the state earlier ones leave, such as water before powder or
 * three bites before the tissue. The waits are sized to land just before or after timed
 * transitions, so changing one can move an assertion across a boundary. F7 passes its table of
 * mode buttons to the shared PressModeButtons check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static FeedScene;

public class FeedTests : WorldTest
{
    /// <summary>
    /// Counts live sprite renderers named "Heart(Clone)", the name Unity gives an instance of a
    /// Heart prefab, so it measures the hearts spawned so far; checks read it before and after a
    /// reward to catch exactly one new heart.
    /// </summary>
    static int Hearts { get { return Object.FindObjectsOfType<SpriteRenderer>().Count(r => r.name == "Heart(Clone)"); } }
    /// <summary>
    /// GameObject.Find sees only active objects, so a name that is hidden or destroyed throws a
    /// NullReferenceException here rather than giving a position.
    /// </summary>
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    [Fact]
    public void F1_BibOnByTriggerOrTapAndSlidesBackElsewhere()
    {
        Scenes.Open("Feed");
        Assert.False(ItemPanelController.instance.gameObject.activeSelf);
        // A drag that ends far from the trigger must leave the panel closed and, within half a
        // second, return the bib to its starting point Bib.
        Player.Drag(Bib, new Vector2(8, 0));
        Wait(0.5f);
        Assert.Equal((Vector3)Bib, At("BabyBib"));
        Assert.False(ItemPanelController.instance.gameObject.activeSelf);

        // Dropped on BibTrigger, the bib plays its sound and opens the item panel at once; the
        // idle-with-bib sprite is checked only after the 0.5 s wait.
        Player.Drag(Bib, BibTrigger);
        Assert.True(Sound.Playing("feedSceneBibDown_Clip"));
        Assert.True(ItemPanelController.instance.gameObject.activeSelf);
        Wait(0.5f);
        Assert.StartsWith("babyIdleBibSprite", BabySprite);

        Player.Reset();
        Scenes.Open("Feed");
        // A plain tap also puts the bib on: after 0.7 s it rests at (0, -1, 0), with the same
        // sound and the panel open.
        Player.Tap(Bib);
        Wait(0.7f);
        Assert.Equal(new Vector3(0, -1, 0), At("BabyBib"));
        Assert.True(ItemPanelController.instance.gameObject.activeSelf);
        Assert.True(Sound.Playing("feedSceneBibDown_Clip"));
    }

    [Fact]
    public void F2_PanelOpensAndAChoiceShowsOnlyThatItem()
    {
        Scenes.Open("Feed");
        Player.Tap(Bib);
        Wait(1.5f);
        ItemPanelController panel = ItemPanelController.instance;
        // Closed, the panel sits at local x 110; open, it sits at 229. The first food button
        // starts non-interactable.
        Assert.Equal(110, panel.itemPanel.transform.localPosition.x);
        Assert.False(panel.foodItemButton[0].GetComponent<Button>().interactable);
        ItemTouch touch = panel.panelButton.GetComponent<ItemTouch>();
        // Index i of this array matches index i of panel.foodItems, which the last check of each
        // round relies on: choosing LemonClick (i = 0) must leave only foodItems[0] active.
        var choices = new System.Action[] { touch.LemonClick, touch.BabyMilkClick, touch.NoodleClick, touch.BabyFoodClick };
        for (int i = 0; i < 4; i++)
        {
            // Each round reopens the panel, which slides to 229 within 0.7 s and enables every
            // button; a choice slides it back to 110 within 0.6 s and disables them all.
            touch.PanelButtonClick();
            Wait(0.7f);
            Assert.Equal(229, panel.itemPanel.transform.localPosition.x);
            Assert.All(panel.foodItemButton, b => Assert.True(b.GetComponent<Button>().interactable));
            choices[i]();
            Wait(0.6f);
            Assert.Equal(110, panel.itemPanel.transform.localPosition.x);
            Assert.All(panel.foodItemButton, b => Assert.False(b.GetComponent<Button>().interactable));
            Assert.Equal(Enumerable.Range(0, 4).Select(k => k == i), panel.foodItems.Select(f => f.activeSelf));
        }

        // Opened while it slides in, the panel comes to rest open, and no slide goes on driving it.
        Player.Reset();
        Scenes.Open("Feed");
        Player.Tap(Bib);
        // 0.8 s after the tap the panel is still sliding in, which is the case under test.
        Wait(0.8f);
        ItemPanelController.instance.panelButton.GetComponent<ItemTouch>().PanelButtonClick();
        Wait(1f);
        Transform slid = ItemPanelController.instance.itemPanel.transform;
        Assert.Equal(229, slid.localPosition.x);
        // Moving the panel by hand and stepping one frame shows that nothing still writes its
        // position; a slide left running would move x off 200.
        slid.localPosition = new Vector3(200, 0, 0);
        Player.Step();
        Assert.Equal(200, slid.localPosition.x);
    }

    [Fact]
    public void F3_LemonMakesAFaceThenWaitsTwoSeconds()
    {
        Scenes.Open("Feed");
        // The lemon is pressed and moved in two stages, so the face and sound can be checked while
        // the finger still holds it over the mouth.
        Pick(t => t.LemonClick());
        Player.Press(Lemon);
        Player.Move(Mouth);
        Wait(0.3f);
        Assert.StartsWith("lemonFeedingAnimation", BabySprite);
        Assert.True(Sound.Playing("feedSceneEatLemon_Clip"));
        LemonMove lemon = Object.FindObjectsOfType<LemonMove>()[0];
        // Counting from first contact: release comes at about 0.3 s, the second drag at 0.8 s, the
        // idle check at 1.2 s, and controlTrigger is clear by 2.0 s. This places the end of the
        // two-second wait between those last two checks.
        Assert.True(lemon.controlTrigger);
        Player.Release();
        Wait(0.5f);
        Assert.Equal((Vector3)Lemon, At("Lemon"));
        // Another touch within 2 s does nothing; after them the lemon reacts again.
        Player.Drag(Lemon, Mouth);
        Wait(0.4f);
        Assert.Equal(BabyAnimation.BabyCharacterAnimationType.IdleAnimation, BabyAnimation.instance.animationType);
        Wait(0.8f);
        Assert.False(lemon.controlTrigger);
        Player.Drag(Lemon, Mouth);
        Assert.Equal(BabyAnimation.BabyCharacterAnimationType.LemonFeedAnimation, BabyAnimation.instance.animationType);
    }

    [Fact]
    public void F4_MilkFromWaterToPowderToDrinking()
    {
        Scenes.Open("Feed");
        Pick(t => t.BabyMilkClick());
        // Water is pressed, moved onto the bottle and released; the container tilts to 45 degrees
        // while pouring and is gone by 2.5 s, leaving the bottle's water sprite.
        Player.Press(Water);
        Player.Move(Bottle);
        Player.Release();
        Wait(0.5f);
        Assert.Equal(Quaternion.Euler(0, 0, 45), GameObject.Find("WaterContainer").transform.localRotation);
        Assert.True(Sound.Playing("feedScenePourWater_Clip"));
        Wait(2f);
        Assert.Null(GameObject.Find("WaterContainer"));
        Assert.StartsWith("milkBottleIdleWaterAnimation", GameObject.Find("BottleContainer").GetComponent<SpriteRenderer>().sprite.name);

        // The spoon picks up powder as it passes PowderBox, shown by SpoonMilk, and drops it on
        // the bottle. The bottle's MilkBottleMove is disabled while mixing and enabled again
        // within 6.8 s of the drop.
        Player.Press(MilkSpoon);
        Player.Move(PowderBox);
        Assert.True(GameObject.Find("SpoonMilk") != null);
        Player.Move(Bottle);
        Player.Release();
        Assert.True(Sound.Playing("feedSceneAddPowder_Clip"));
        Wait(0.8f);
        Assert.NotNull(GameObject.Find("PowderDrop"));
        MilkBottleMove bottle = MilkBottleMove.instance;
        Assert.False(bottle.enabled);
        Wait(6f);
        Assert.True(bottle.enabled);

        // Picked up early, the bottle shows its level.
        Player.Drag(Bottle, Mouth);
        Assert.True(Sound.Playing("feedSceneDrinkMilk_Clip"));
        Wait(2.9f);
        Assert.StartsWith("milkFeedingAnimation", BabySprite);
        // Dragging from the mouth point away after 2.9 s of drinking takes the bottle off; it then
        // shows milkBottle[1] and level Medium1.
        Player.Drag(Mouth, new Vector2(6, -2));
        Wait(0.5f);
        Assert.Same(bottle.milkBottle[1], bottle.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(MilkBottleMove.MilkLevel.Medium1, bottle.milklevel);

        // Drinking to the end: the stomach is full at frame 16, and past 0.45 the bottle is empty.
        Player.Drag(Bottle, Mouth);
        // Hearts is still 0 at 3.3 s and 1 by 3.6 s. The bottle's collider is then off, and 3 s
        // later storeMilkLevelCount has passed 0.45 and the bottle shows the last sprite,
        // milkBottle[4].
        Wait(3.3f);
        Assert.Equal(0, Hearts);
        Wait(0.3f);
        Assert.Equal(1, Hearts);
        Assert.True(Sound.Playing("feedSceneStomachFull_Clip"));
        Assert.False(bottle.GetComponent<Collider2D>().enabled);
        Wait(3f);
        Assert.True(bottle.storeMilkLevelCount > 0.45f);
        Assert.Same(bottle.milkBottle[4], bottle.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void F5_ThreeNoodleBitesBringAHeart()
    {
        Scenes.Open("Feed");
        Pick(t => t.NoodleClick());
        // One ForkMove is expected in the scene. Each pass of the loop is one bite: the fork turns
        // to forkSprite[2] on touching the noodle, and noodleEatCounter equals the bite number as
        // soon as it reaches the mouth, before release.
        ForkMove fork = Object.FindObjectsOfType<ForkMove>()[0];
        for (int bite = 1; bite <= 3; bite++)
        {
            Player.Press(Fork);
            Wait(0.4f);
            Player.Move(Noodle);
            Assert.Same(fork.forkSprite[2], fork.GetComponent<SpriteRenderer>().sprite);
            Player.Move(Mouth);
            Assert.Equal(bite, fork.noodleEatCounter);
            Player.Release();
            Wait(0.3f);
            Assert.StartsWith("noodleFeedingAnimation", BabySprite);
            Wait(1.5f);
            // Drags from the mouth back to the Fork point, so that the next press finds the fork
            // there.
            Player.Drag(Mouth, Fork);
            Wait(0.3f);
        }
        // After three bites the noodle's x and y scale are 0, one heart has appeared, and a
        // further drag leaves the fork where it was.
        Assert.Equal(new Vector3(0, 0, 0.9f), GameObject.Find("Noodle").transform.localScale);
        Assert.Equal(1, Hearts);
        Vector3 before = At("Fork");
        Player.Drag(Fork, Mouth);
        Assert.Equal(before, At("Fork"));
    }

    [Fact]
    public void F6_ThreeFoodBitesThenTheTissueCleansTheFace()
    {
        Scenes.Open("Feed");
        Pick(t => t.BabyFoodClick());
        // Unlike the fork, the spoon's foodEatCounter is read after release; each bite leaves food
        // on the face, facefood, within 4.8 s.
        SpoonMove spoon = Object.FindObjectsOfType<SpoonMove>()[0];
        for (int bite = 1; bite <= 3; bite++)
        {
            Player.Press(Spoon);
            Wait(0.4f);
            Player.Move(BowlFood);
            Assert.True(spoon.spoonfood.activeSelf);
            Player.Move(Mouth);
            Player.Release();
            Assert.Equal(bite, spoon.foodEatCounter);
            Wait(0.3f);
            Assert.StartsWith("foodFeedingAnimation", BabySprite);
            Wait(4.5f);
            Assert.True(spoon.facefood.activeSelf);
        }
        // After the third bite the spoon's renderer is off and Tissue_Box is present.
        Assert.False(spoon.GetComponent<SpriteRenderer>().enabled);
        Assert.True(GameObject.Find("Tissue_Box") != null);

        // The tissue is pressed on the box, brought beside the face food, then rubbed in 3-unit
        // strokes up to 40 times, stopping as soon as a heart appears; the face food's alpha must
        // then be 0 or less.
        Player.Press(TissueBox);
        Player.Move(FaceFood + new Vector2(0.25f, -0.25f), 5);
        for (int wipe = 0; wipe < 40 && Hearts == 0; wipe++)
        {
            Player.Move(FaceFood + new Vector2(3, 0), 2);
            Player.Move(FaceFood + new Vector2(0.25f, -0.25f), 2);
        }
        Player.Release();
        Assert.Equal(1, Hearts);
        Assert.True(Sound.Playing("feedSceneCleanMouth_Clip"));
        Assert.True(spoon.facefood.GetComponent<SpriteRenderer>().color.a <= 0);
    }

    [Fact]
    public void F7_ButtonsStopFeedSoundsStoreTheModeAndLoadThePreloader()
    {
        // FeedSceneEatFoodSound is started first, so PressModeButtons can check that each button
        // stops it. Each tuple gives a button, the mode it must store and the scene it leads to;
        // the last two values are passed unchanged to that helper.
        PressModeButtons("Feed", typeof(FeedModeController), () => SoundManager.instance.FeedSceneEatFoodSound(), "feedSceneEatFood_Clip", new[]
        {
            ("BackButton", GameManager.ModeSelection.ModeBack, "ModeSelection", -1, true),
            ("PlayingModeButton", GameManager.ModeSelection.PlayingMode, "Toy", -1, true),
            ("SleepingModeButton", GameManager.ModeSelection.SleepingMode, "Sleep", 4, true),
            ("NappyChangeModeButton", GameManager.ModeSelection.NappyMode, "Nappy", -1, true),
        });
    }
}
