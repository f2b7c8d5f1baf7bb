/*
 * Builds the Sleep scene: the controller, the baby with its animations and tap handler, the
 * sliding blanket, the rocking bed with its swipe area, and the background with night and morning
 * parts. The public points are the spots tests tap and drag, and Build places the matching objects
 * at those same points. Rock and Cover replay common input: Cover gets the baby yawning and
 * covered, and Rock swipes across the bed's indicator. BabySprite reads the baby's current sprite
 * name for frame assertions.
 */
using UnityEngine;

/// <summary>The "Sleep" scene as the game's scene holds it, with the world points the tests press.</summary>
public static class SleepScene
{
    public static readonly Vector2 Character = new Vector2(0, 0.5f), Blanket = new Vector2(-6, 0), BlanketTrigger = new Vector2(0.19f, -3);
    public static readonly Vector2 Indicator = new Vector2(0, -2.5f), Rope = new Vector2(6, 0), Clock = new Vector2(5, 3);
    public static readonly Vector2[] Wishes = { new Vector2(-5, 3), new Vector2(-5, 1), new Vector2(-5, -1) };

    public static void Build()
    {
        Make.Camera();
        Make.Obj("SleepController").AddComponent<SleepingModeController>();
        // The blanket trigger and the bed's swipe indicator both sit at z 0.5, while the objects
        // over them stay at z 0.
        Make.Sprite("BlanketTrigger", BlanketTrigger.x, BlanketTrigger.y, 2, null, true).transform.position = new Vector3(BlanketTrigger.x, BlanketTrigger.y, 0.5f);

        GameObject baby = Make.Sprite("Character", Character.x, Character.y, 1.5f);
        GameObject sleepFinger = Make.Sprite("SleepFinger", 1, 1, 0, null, false, false);
        Make.Anim(sleepFinger, "SleepingModeHandIndication");
        BabyCharacterAnimation babyAnimation = Make.Frames(baby.AddComponent<BabyCharacterAnimation>());
        babyAnimation.baby = baby;
        babyAnimation.finger = sleepFinger;
        babyAnimation.eye = Make.Sprite("Eye", 0, 1, 0, null, false, false);
        babyAnimation.starMove = Make.Sprite("Stars", 0, 1.5f, 0, null, false, false);
        baby.AddComponent<CharacterClick>().finger = sleepFinger;

        // The blanket starts off-screen at x = -12. S1 expects it at the Blanket point (-6, 0)
        // once the baby gets cold.
        GameObject blanket = Make.Sprite("Blanket", -12, 0, 1);
        BlanketComeAndMove cover = Make.Frames(blanket.AddComponent<BlanketComeAndMove>(), 2);
        cover.indicaterFinger = Make.Sprite("IndicaterFinger", 0, -2.5f, 0, null, false, false);
        cover.finger = Make.Sprite("RockFinger", 0, -2, 0, null, false, false);
        Make.Anim(cover.finger, "BabyBedMovementIndication");

        GameObject rope = Make.Sprite("BabySleepButton_Click", Rope.x, Rope.y, 1, null, false, false);
        Make.Anim(rope, "BabyCurtainRopeComeAnimation", "BabyCurtainRopeAnimation", "CurtainRopeBackAnimation");
        GameObject bed = Make.Sprite("BabyBed", 0, -1, 0);
        Animation bedAnimation = bed.AddComponent<Animation>();
        bedAnimation.playAutomatically = false;
        // Each bed clip lasts 1 s and calls AnimationComplete at its end. S2 relies on this: a
        // swipe inside that second is not counted.
        foreach (string clip in new[] { "BabyBedAnimation", "BabyBedLeftAnimation", "BabyBedRapidAnimation" })
        {
            AnimationClip c = new AnimationClip { length = 1f };
            c.AddEvent(new AnimationEvent { time = 1f, functionName = "AnimationComplete" });
            bedAnimation.AddClip(c, clip);
        }
        BedMove rocking = Make.Frames(bed.AddComponent<BedMove>(), 3);
        rocking.babyBed = bed;
        rocking.curtain = rope;
        rocking.swipeBound = Make.Sprite("Indicator", Indicator.x, Indicator.y, 2.5f).GetComponent<Collider2D>();
        rocking.swipeBound.transform.position = new Vector3(Indicator.x, Indicator.y, 0.5f);
        rocking.zzzGameObj = Make.Sprite("Zzz", 1, 2, 0, null, false, false);
        rocking.babyanimation = babyAnimation;
        // Tests depend on these thresholds: a 2-unit swipe over 3 frames counts as fast and makes
        // the baby dizzy, while the same swipe over 30 frames counts as a normal rock.
        rocking.min_Distance = 50;
        rocking.min_Speed_Normal = 600;
        rocking.min_Speed_Rappid = 1500;

        GameObject background = Make.Sprite("Background", 0, 0, 0);
        BackgroundAnimate sky = Make.Frames(background.AddComponent<BackgroundAnimate>());
        sky.blanket = blanket;
        sky.starAnimate = Make.Sprite("StarAnimate", 0, 4, 0, null, false, false);
        Make.Anim(sky.starAnimate, "NightSleepAnimation");
        sky.angelAnimate = Make.Sprite("Angel", 3, 4, 0, null, false, false);
        Make.Anim(sky.angelAnimate, "AngelAnimation");
        sky.clock = Make.Sprite("Clock", Clock.x, Clock.y, 1, null, false, false);
        Make.Anim(sky.clock, "ClockComeAnimation", "ClockAnimation");
        sky.thought = Make.Sprite("Thought", 2, 3, 0, null, false, false);
        sky.item = new GameObject[3];
        sky.thoughtItem = new GameObject[3];
        // Wish order is Rattle, Nappy, Milk, so Wishes[1] is the nappy wish that S3 taps to reach
        // NappyMode.
        string[] wishes = { "Rattle", "Nappy", "Milk" };
        for (int i = 0; i < 3; i++)
        {
            sky.item[i] = Make.Sprite(wishes[i], Wishes[i].x, Wishes[i].y, 1);
            Make.Anim(sky.item[i], "PlayingModeButton");
            // Each thought item is a child of the thought bubble and sits at its position.
            sky.thoughtItem[i] = Make.Sprite("Thought" + wishes[i], 2, 3, 0, sky.thought);
        }
        sky.curtainRopeClick = rope;
    }

    public static string BabySprite { get { return GameObject.Find("Character").GetComponent<SpriteRenderer>().sprite.name; } }

    /// <summary>A swipe over the indicator taking the given number of frames.</summary>
    public static void Rock(float direction, int frames)
    {
        // A direction of 1 drags from (-1, -2.5) to (1, -2.5), and -1 drags back the other way;
        // more frames make a slower swipe.
        Player.Drag(Indicator - new Vector2(direction, 0), Indicator + new Vector2(direction, 0), frames);
    }

    /// <summary>The yawn, then the blanket dropped on its trigger.</summary>
    public static void Cover()
    {
        // The 3.1 s wait then a tap starts the yawn, the next 2.5 s let the blanket arrive, and
        // the final second lets it settle over the baby, as in S1.
        Player.Run(3.1f);
        Player.Tap(Character);
        Player.Run(2.5f);
        Player.Drag(Blanket, BlanketTrigger);
        Player.Run(1f);
    }
}
