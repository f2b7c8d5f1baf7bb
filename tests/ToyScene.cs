/*
 * Builds the Toy scene: the bouncing ball, the playing controller, the baby with its idle
 * animation and five limb colliders, the rattle, the surprise box with five surprises, the bubble
 * gun, the teddy and three reset buttons. Each toy's controller gets its icon, hidden play object
 * and parent. The reset buttons then get those same references, so a reset acts on the live toy
 * parts. Toys and reset buttons are tagged "props". The public points are where tests tap, and the
 * matching objects are built at those points. Surprise creates one surprise object with its
 * animation script.
 */
using UnityEngine;

/// <summary>The "Toy" scene as the game's scene holds it, with the world points the tests press.</summary>
public static class ToyScene
{
    public static readonly Vector2 RightLeg = new Vector2(0.8f, -1.2f), LeftLeg = new Vector2(-0.8f, -1.2f), RightHand = new Vector2(1, 0.3f);
    public static readonly Vector2 LeftHand = new Vector2(-1, 0.3f), Belly = new Vector2(0, -0.4f);
    public static readonly Vector2 Rattle = new Vector2(4, -2), Box = new Vector2(-4, -2), Gun = new Vector2(6, 1), GunPark = new Vector2(3, 1.5f);
    public static readonly Vector2 Ball = new Vector2(-6, 1), Teddy = new Vector2(6, -3);
    public static readonly Vector2[] Resets = { new Vector2(-7, 4), new Vector2(-5, 4), new Vector2(-3, 4) };

    public static void Build()
    {
        Make.Camera();
        // The ball gets a Rigidbody2D. The playing controller receives it as its bouncing ball
        // along with a left and a right bound object.
        GameObject ball = Make.Sprite("Ball", Ball.x, Ball.y, 1);
        ball.tag = "props";
        ball.AddComponent<Rigidbody2D>();
        BallModeController balls = ball.AddComponent<BallModeController>();
        balls.toyMode_Icon = Make.Sprite("BallIcon", 0, 0, 0, ball);
        balls.ballObject = Make.Sprite("BallObject", 0, 0, 0, ball, false, false);

        PlayingModeController toys = Make.Obj("ToyController").AddComponent<PlayingModeController>();
        toys.bouncingBall = ball;
        toys.leftBound = Make.Obj("LeftBound");
        toys.rightBound = Make.Obj("RightBound");

        GameObject baby = Make.Sprite("Baby", 0, 0, 0);
        IdleCharacterAnimation idle = baby.AddComponent<IdleCharacterAnimation>();
        // The idle animation switches between the baby and a BabyWatching sprite built at the same
        // origin.
        idle.characterType = new[] { baby, Make.Sprite("BabyWatching", 0, 0, 0) };
        idle.forTriggeringAnimation = Make.Obj("ForTriggeringAnimation", 0, 0, null, false);
        GameObject limbs = Make.Obj("TouchColliders");
        // One TouchColliders parent serves as both touchCollider and touchColliders and holds all
        // five limb colliders.
        idle.touchCollider = idle.touchColliders = limbs;
        // Each limb collider sits at its public point, so a tap at RightLeg and the other points
        // lands on that limb.
        Make.Sprite("RightLegCollider", RightLeg.x, RightLeg.y, 0.5f, limbs);
        Make.Sprite("LeftLegCollider", LeftLeg.x, LeftLeg.y, 0.5f, limbs);
        Make.Sprite("RightHandCollider", RightHand.x, RightHand.y, 0.5f, limbs);
        Make.Sprite("LeftHandCollider", LeftHand.x, LeftHand.y, 0.5f, limbs);
        Make.Sprite("BellyCollider", Belly.x, Belly.y, 0.5f, limbs);
        Make.Frames(idle);

        // The heart is hidden at first, plays the kiss animation and fades out. The rattle shows
        // it through heartWhole.
        GameObject heart = Make.Sprite("RattleHeart", 4, 1, 0, null, false, false);
        Make.Anim(heart, "PlayingModeKissAnimation");
        heart.AddComponent<HeartScalingAndFadeOut>().heart = heart;
        GameObject rattle = Make.Sprite("RattleDrum", Rattle.x, Rattle.y, 0.8f);
        rattle.tag = "props";
        RattleDrumController rattling = Make.Frames(rattle.AddComponent<RattleDrumController>());
        rattling.gameObjectParent = rattle;
        // The dropped rattle is a separate hidden sprite placed near the rattle's start at (4,
        // -2).
        rattling.droppedGameObject = Make.Sprite("RattleDropped", 3.015f, -2.81f, 0, null, false, false);
        rattling.toyMode_Icon = Make.Sprite("RattleIcon", 0, 0, 0, rattle);
        rattling.onDragGameObject_Animate = Make.Sprite("RattleShaking", 0, 0, 0, rattle, false, false);
        rattling.characterGameObject = baby;
        rattling.heartWhole = heart;
        rattling.clappingAnimationDelay = 0.1f;

        GameObject box = Make.Sprite("SurpriseBox", Box.x, Box.y, 1);
        box.tag = "props";
        SurpriseBoxController surprise = Make.Frames(box.AddComponent<SurpriseBoxController>());
        surprise.gameObjectParent = box;
        surprise.toyMode_Icon = Make.Sprite("BoxIcon", 0, 0, 0, box);
        surprise.onDragGameObject = Make.Sprite("BoxOnDrag", 0, 0, 0, box, false, false);
        Make.Anim(surprise.onDragGameObject, "BoxOnDragAnimation");
        surprise.afterLerping = Make.Sprite("BoxAfterLerp", 0, 0, 0, box, false, false);
        Make.Anim(surprise.afterLerping, "BoxIdleAnimation");
        surprise.coverOfSurpriseBox = Make.Sprite("BoxCover", 0, 0.5f, 0, box);
        surprise.FrontOfSurpriseBox = Make.Sprite("BoxFront", 0, 0, 0, box);
        surprise.characterGameObject = baby;
        // The clown, bunny and flowers are single surprise objects, and the flowers' time is set
        // to 0.5.
        surprise.surpriseClown = Surprise("Clown", typeof(ClownAnimation));
        surprise.surpriseBunny = Surprise("Bunny", typeof(BunnyAnimation));
        surprise.surpriseFlowers = Surprise("Flowers", typeof(FlowerAnimation));
        surprise.surpriseFlowers.GetComponent<FlowerAnimation>().time = 0.5f;
        // Balloons and butterflies are group objects with one animated child each. The child's
        // parent field points back at the group, and its end position and duration are set.
        surprise.surpriseBalloons = Player.Prefab("Balloons");
        GameObject balloon = Surprise("Balloon", typeof(BalloonsAnimation));
        balloon.transform.parent = surprise.surpriseBalloons.transform;
        balloon.GetComponent<BalloonsAnimation>().parent = surprise.surpriseBalloons;
        balloon.GetComponent<BalloonsAnimation>().endPos = new Vector3(0, 6, 0);
        balloon.GetComponent<BalloonsAnimation>().timeTaken = 3;
        surprise.surpriseButterflies = Player.Prefab("Butterflies");
        GameObject butterfly = Surprise("Butterfly", typeof(ButterflyAnimation));
        butterfly.transform.parent = surprise.surpriseButterflies.transform;
        ButterflyAnimation flying = butterfly.GetComponent<ButterflyAnimation>();
        flying.parent = surprise.surpriseButterflies;
        flying.endPos = new Vector3(3, 5, 0);
        flying.timeForLerping = 2;

        // The gun is a plain object, not a sprite, so its CircleCollider2D is added here. Its
        // hidden ToyGun and visible icon are children, and its destination is GunPark (3, 1.5).
        GameObject gun = Make.Obj("BubbleGun", Gun.x, Gun.y);
        gun.tag = "props";
        gun.AddComponent<CircleCollider2D>();
        ToyGunController gunning = Make.Frames(gun.AddComponent<ToyGunController>());
        gunning.toyGun = Make.Sprite("ToyGun", 0, 0, 0, gun, false, false);
        gunning.icon = Make.Sprite("GunIcon", 0, 0, 0, gun);
        gunning.character = baby;
        gunning.destination = GunPark;
        // The bubble gets a SpriteRenderer and is handed to a BubbleGenerator that is a child of
        // the gun.
        GameObject bubble = Player.Prefab("Bubble");
        bubble.AddComponent<SpriteRenderer>();
        BubbleGenerator bubbles = Make.Obj("BubbleGenerator", 0, 0, gun).AddComponent<BubbleGenerator>();
        bubbles.bubble = bubble;

        GameObject teddy = Make.Sprite("Teddy", Teddy.x, Teddy.y, 1);
        // A tap scales the teddy to 1.3 in x and y and leaves z at 1.
        teddy.AddComponent<PlayingItemMOve>().tapScale = new Vector3(1.3f, 1.3f, 1);

        // All three reset buttons restore the baby to this one sprite.
        Sprite resetSprite = Player.Sprite("character_spr");
        // ResettingModes3 handles box, rattle and ball. ResettingModes4 handles box, gun and ball.
        // ResettingOtherModes handles ball, rattle and gun. Each gets the same icons, play objects
        // and parents as the controllers above.
        GameObject resetA = Make.Sprite("ResetBoxRattleBall", Resets[0].x, Resets[0].y, 1);
        ResettingModes3 a = resetA.AddComponent<ResettingModes3>();
        a.character = baby; a.character_spr = resetSprite;
        a.boxParent = box; a.rattleParent = rattle; a.ballParent = ball;
        a.boxIcon = surprise.toyMode_Icon; a.rattleIcon = rattling.toyMode_Icon; a.ballIcon = balls.toyMode_Icon;
        a.boxObject = surprise.onDragGameObject; a.boxAfterLerp = surprise.afterLerping;
        a.rattleObject = rattling.onDragGameObject_Animate; a.rattleObjectTwo = rattling.droppedGameObject; a.ballObject = balls.ballObject;
        a.cover = surprise.coverOfSurpriseBox; a.front = surprise.FrontOfSurpriseBox;
        GameObject resetB = Make.Sprite("ResetBoxGunBall", Resets[1].x, Resets[1].y, 1);
        ResettingModes4 b = resetB.AddComponent<ResettingModes4>();
        b.character = baby; b.character_spr = resetSprite;
        b.boxParent = box; b.gunParent = gun; b.ballParent = ball;
        b.boxIcon = surprise.toyMode_Icon; b.gunIcon = gunning.icon; b.ballIcon = balls.toyMode_Icon;
        b.boxObject = surprise.onDragGameObject; b.boxAfterLerp = surprise.afterLerping; b.gunObject = gunning.toyGun; b.ballObject = balls.ballObject;
        b.cover = surprise.coverOfSurpriseBox; b.front = surprise.FrontOfSurpriseBox;
        GameObject resetC = Make.Sprite("ResetBallRattleGun", Resets[2].x, Resets[2].y, 1);
        ResettingOtherModes c = resetC.AddComponent<ResettingOtherModes>();
        c.character = baby; c.character_spr = resetSprite;
        c.ballParent = ball; c.rattleParent = rattle; c.gunParent = gun;
        c.ballIcon = balls.toyMode_Icon; c.rattleIcon = rattling.toyMode_Icon; c.gunIcon = gunning.icon;
        c.ballObject = balls.ballObject; c.rattleObject = rattling.onDragGameObject_Animate; c.rattleObjectTwo = rattling.droppedGameObject; c.gunObject = gunning.toyGun;
        // The reset buttons are tagged "props", the same as the toys.
        foreach (GameObject r in new[] { resetA, resetB, resetC }) r.tag = "props";
    }

    /// <summary>
    /// Creates the named prefab object, gives it a SpriteRenderer, attaches the given animation
    /// script by its Type, fills that script's frames and returns the object.
    /// </summary>
    static GameObject Surprise(string name, System.Type script)
    {
        GameObject g = Player.Prefab(name);
        g.AddComponent<SpriteRenderer>();
        Make.Frames(g.AddComponent(script), 3);
        return g;
    }

    /// <summary>
    /// Reads the baby's current sprite name for frame assertions.
    /// </summary>
    public static string BabySprite { get { return GameObject.Find("Baby").GetComponent<SpriteRenderer>().sprite.name; } }
}
