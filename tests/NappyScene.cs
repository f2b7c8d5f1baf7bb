/*
 * Builds the Nappy scene for tests from Make calls and wires its objects into the scene's scripts
 * through their public fields. InputManager receives the colliders, nappies, bin, tissue box and
 * the other scripts. NewAnimationController receives the finger hints, head, smoke, heart and the
 * same colliders, and ToMoveCleanNappy links the clean nappy back to the baby and the open-nappy
 * collider. TakeOff and BinAndWipe play the scene's steps, with waits between them, and BinAndWipe
 * is meant to follow TakeOff.
 */
using UnityEngine;

/// <summary>The "Nappy" scene as the game's scene holds it, with the world points the tests press.</summary>
public static class NappyScene
{
    /// <summary>
    /// Build places the colliders and items at these same points, so changing one here moves both
    /// the object and where the tests press.
    /// </summary>
    public static readonly Vector2 Left = new Vector2(-1.5f, -1), Right = new Vector2(1.5f, -1), Bottom = new Vector2(0, -2.2f);
    public static readonly Vector2 OpenNappy = new Vector2(0, -1.2f), DirtyNappy = new Vector2(0.03f, -2.53f), Bin = new Vector2(5, -3);
    public static readonly Vector2 BoxDestination = new Vector2(4, 2), Tissue = new Vector2(3, 0.5f), Potty = new Vector2(0, -1.5f);
    public static readonly Vector2 CleanNappy = new Vector2(5, 3), Character = new Vector2(0, 1);

    public static void Build()
    {
        Make.Camera();
        Make.Obj("NappyController").AddComponent<NappyScreenController>();
        GameObject heart = Player.Prefab("Heart");
        // The Heart prefab gets a SpriteRenderer, which is what heart counts such as the feed
        // tests' Hearts look for.
        heart.AddComponent<SpriteRenderer>();

        GameObject left = Make.Sprite("ColliderLeft", Left.x, Left.y, 1);
        GameObject right = Make.Sprite("ColliderRight", Right.x, Right.y, 1, null, false, false);
        GameObject bottom = Make.Sprite("ColliderBottom", Bottom.x, Bottom.y, 0.8f, null, false, false);
        GameObject open = Make.Sprite("ColliderToOpenNappy", OpenNappy.x, OpenNappy.y, 0.6f, null, true, false);
        // All four take-off colliders share the tag props1.
        foreach (GameObject c in new[] { left, right, bottom, open }) c.tag = "props1";

        GameObject bin = Make.Sprite("Bin", Bin.x, Bin.y, 1.5f, null, true);
        GameObject fingerWipe = Make.Sprite("FingerWipe", 2, 0, 0, null, false, false);
        Make.Anim(fingerWipe, "FingerWipe");
        GameObject tissue = Make.Sprite("tissue_paper", Tissue.x, Tissue.y, 0.6f, null, false, false);
        // Only three objects get a non-zero z: the tissue and the clean nappy at -1, and the potty
        // at 0.5.
        tissue.transform.position = new Vector3(Tissue.x, Tissue.y, -1);
        PlayingItemMOve tissueMove = tissue.AddComponent<PlayingItemMOve>();
        tissueMove.tapScale = new Vector3(1.2f, 1.2f, 1);
        GameObject tissueBox = Make.Sprite("TissueBox", 8, 3, 1, null, false, false);
        TissueBoxAnimation box = tissueBox.AddComponent<TissueBoxAnimation>();
        // BinAndWipe taps BoxDestination, the point given to the box as its destination.
        box.destination = BoxDestination;
        box.fingerWipe = fingerWipe;
        box.tissueNapkin = tissue;

        GameObject secondFinger = Make.Sprite("SecondFinger", 4, 3, 0, null, false, false);
        Make.Anim(secondFinger, "FingerIndicatingNappyPosition");
        GameObject clean = Make.Sprite("CleanNappy", CleanNappy.x, CleanNappy.y, 1, null, false, false);
        clean.transform.position = new Vector3(CleanNappy.x, CleanNappy.y, -1);
        SecondFingerDirection second = secondFinger.AddComponent<SecondFingerDirection>();
        second.nappyClean = clean;
        second.finalPosition = new Vector3(0, -1, 0);

        GameObject potty = Make.Sprite("Potty", Potty.x, Potty.y, 0.8f, null, true);
        potty.transform.position = new Vector3(Potty.x, Potty.y, 0.5f);
        PottyFadeOut fade = potty.AddComponent<PottyFadeOut>();
        fade.objectToFade = potty;
        fade.tissueBox = tissueBox;
        fade.tissuePaper = tissue;
        fade.cleanNappy = clean;

        GameObject dirtyTwo = Make.Sprite("DirtyNappyTwo", DirtyNappy.x, DirtyNappy.y, 1, null, false, false);
        // The dirty nappy is two objects. The first, at (0, -1.5), holds MovingDownDirtyNappy
        // pointing at the second, which sits at DirtyNappy and is the one BinAndWipe drags to the
        // bin.
        ToMoveNappy toBin = dirtyTwo.AddComponent<ToMoveNappy>();
        toBin.bin = bin;
        toBin.tissueBox = tissueBox;
        GameObject dirtyOne = Make.Sprite("DirtyNappy", 0, -1.5f, 0);
        MovingDownDirtyNappy drop = dirtyOne.AddComponent<MovingDownDirtyNappy>();
        drop.dirtyNappyTwo = dirtyTwo;
        drop.bin = bin;

        GameObject finger = Make.Sprite("Finger", -0.2f, -0.86f, 0, null, false, false);
        GameObject head = Make.Sprite("Head", 0, 1.5f, 0, null, false, false);
        Make.Frames(head.AddComponent<HeadShaking>(), 3);
        Make.Anim(head, "HeadAnimation");
        GameObject smoke = Make.Sprite("Smoke", 0, -2, 0, null, false, false);
        Make.Frames(smoke.AddComponent<NappySmokeFadeAnimation>(), 3);

        GameObject baby = Make.Sprite("Baby", 0, 0, 0);
        FingerPointingDirection hints = baby.AddComponent<FingerPointingDirection>();
        hints.finger = finger;
        hints.leftArrow = Make.Sprite("LeftArrow", -1, -1, 0, null, false, false);
        hints.rightArrow = Make.Sprite("RightArrow", 1, -1, 0, null, false, false);
        Make.Frames(baby.AddComponent<BabyAnimationForNappyScreen>());
        NewAnimationController wear = Make.Frames(baby.AddComponent<NewAnimationController>());
        // InputManager holds references to the hint, nappy, bin and potty scripts as well as the
        // objects; every field it uses is set below, since an unset one would stay null.
        InputManager input = baby.AddComponent<InputManager>();
        input.fingerPointingScript = hints;
        input.movingDownDirtyNappyScript = drop;
        input.toMoveNappyScript = toBin;
        input.pottyFadeOutScript = fade;
        input.leftCollider = left;
        input.rightCollider = right;
        input.bottomCollider = bottom;
        input.colliderToOpenNappy = open;
        input.tissueBox = tissueBox;
        input.bin = bin;
        input.dirtyNappyOne = dirtyOne;
        input.dirtyNappyTwo = dirtyTwo;
        input.withoutNappy = Player.Sprite("withoutNappy");

        // NewAnimationController reaches InputManager through inputManagerScript and uses the same
        // three colliders InputManager got.
        wear.finger = finger;
        wear.leftCollider = left;
        wear.rightCollider = right;
        wear.bottomCollider = bottom;
        wear.fingerUp = Make.Sprite("FingerUp", 0, -2, 0, null, false, false);
        Make.Anim(wear.fingerUp, "FingerSwipeUp");
        wear.fingerRight = Make.Sprite("FingerRight", 1, -1, 0, null, false, false);
        Make.Anim(wear.fingerRight, "FingerRight");
        wear.fingerLeft = Make.Sprite("FingerLeft", -1, -1, 0, null, false, false);
        Make.Anim(wear.fingerLeft, "FingerLeft");
        wear.inputManagerScript = input;
        wear.head = head;
        wear.characterCollider = Make.Sprite("CharacterCollider", Character.x, Character.y, 1, null, false, false);
        wear.mouth_Red = Make.Sprite("MouthRed", 0, 1, 0, null, false, false);
        wear.smokeFadeFromNappy = smoke;
        wear.heart = heart;

        // The clean nappy's finalPos (0, -1.2) is the point of NappyPosition and of the OpenNappy
        // swipe start, and its collider to meet is the open-nappy collider.
        ToMoveCleanNappy cleanMove = clean.AddComponent<ToMoveCleanNappy>();
        cleanMove.fingerUp = wear.fingerUp;
        cleanMove.character = baby;
        cleanMove.secondFinger = secondFinger;
        cleanMove.nappyPosition = Make.Sprite("NappyPosition", 0, -1.2f, 0, null, false, false);
        cleanMove.characterSpr = Player.Sprite("characterSpr");
        cleanMove.finalPos = new Vector3(0, -1.2f, 0);
        cleanMove.colliderToCollide = open;
    }

    public static string BabySprite { get { return GameObject.Find("Baby").GetComponent<SpriteRenderer>().sprite.name; } }

    /// <summary>
    /// Every swipe is a drag in 6 moves, from the point to the point plus the offset.
    /// </summary>
    public static void Swipe(Vector2 from, Vector2 by) { Player.Drag(from, from + by, 6); }

    /// <summary>The four take-off swipes, each after its hint has brought its collider.</summary>
    public static void TakeOff()
    {
        // Each swipe is followed by 3.6 s for the next hint and its collider; the last, OpenNappy,
        // has no wait, so the 0.7 s at the start of BinAndWipe is the only time given after it.
        Swipe(Left, new Vector2(-2, 0));
        Player.Run(3.6f);
        Swipe(Right, new Vector2(2, 0));
        Player.Run(3.6f);
        Swipe(Bottom, new Vector2(0, -1.5f));
        Player.Run(3.6f);
        Swipe(OpenNappy, new Vector2(0, -1.5f));
    }

    /// <summary>The dirty nappy to the bin, the tissue from the box, and wipes until the clean nappy comes.</summary>
    public static void BinAndWipe()
    {
        Player.Run(0.7f);
        Player.Drag(DirtyNappy, Bin);
        Player.Run(0.7f);
        Player.Tap(BoxDestination);
        Player.Press(Tissue);
        // Rubs 2 units back and forth over the potty in 3-move strokes, up to 20 times.
        // GameObject.Find sees only active objects, so the loop stops once CleanNappy is shown.
        for (int wipe = 0; wipe < 20 && !GameObject.Find("CleanNappy"); wipe++)
        {
            Player.Move(Potty, 3);
            Player.Move(Potty + new Vector2(2, 0), 3);
        }
        Player.Release();
    }
}
