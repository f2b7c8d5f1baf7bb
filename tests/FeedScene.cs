/*
 * Builds the Feed scene for the tests: a camera, the feed controller, the mouth and face targets,
 * four food items that each hold their own tools, the baby, the bib and the item panel, all wired
 * together by field assignment. The Vector2 fields are the world points the tests press, and
 * several of them are also used as the positions in Build, so moving an object here changes what a
 * press at that point hits. Build must run before Pick or BabySprite, because both reach the scene
 * through objects it creates. Pick plays the bib-then-panel opening the way a player would and
 * hands the rest to the test; BabySprite reads which sprite the baby shows.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The "Feed" scene as the game's scene holds it, with the world points the tests press.</summary>
public static class FeedScene
{
    public static readonly Vector2 Mouth = new Vector2(0, 1), Bib = new Vector2(5, -3), BibTrigger = new Vector2(0, -1);
    public static readonly Vector2 Lemon = new Vector2(-5, -3);
    public static readonly Vector2 Water = new Vector2(14.69f, -1.92f), Bottle = new Vector2(12.01f, -2.27f);
    public static readonly Vector2 PowderBox = new Vector2(9, -3), MilkSpoon = new Vector2(9, -1);
    public static readonly Vector2 Fork = new Vector2(8, -3), Noodle = new Vector2(5.93f, -3);
    public static readonly Vector2 Spoon = new Vector2(-8, -3), BowlFood = new Vector2(-4.5f, -3), TissueBox = new Vector2(-8, 2);
    public static readonly Vector2 FaceFood = new Vector2(0, 0.2f);

    /// <summary>
    /// Set on every Build, so it always refers to the prefab of the scene built last.
    /// </summary>
    public static GameObject HeartPrefab;

    public static void Build()
    {
        Make.Camera();
        // This one prefab goes to the feed controller, the baby animation, the fork and the
        // face-food fade, so every one of them spawns the same kind of heart.
        HeartPrefab = Player.Prefab("Heart");
        HeartPrefab.AddComponent<SpriteRenderer>();
        Make.Obj("FeedController").AddComponent<FeedModeController>().heart = HeartPrefab;

        GameObject mouth = Make.Sprite("Mouth", Mouth.x, Mouth.y, 1, null, true);
        Make.Sprite("BabyBibTrigger", BibTrigger.x, BibTrigger.y, 1.5f, null, true);
        GameObject faceFood = Make.Sprite("FaceFood", FaceFood.x, FaceFood.y, 1, null, true);

        // The four items, each hidden until the panel picks it.
        GameObject lemonItem = Make.Obj("LemonItem", 0, 0, null, false);
        GameObject milkItem = Make.Obj("MilkItem", 0, 0, null, false);
        GameObject noodleItem = Make.Obj("NoodleItem", 4, -3, null, false);
        GameObject foodItem = Make.Obj("FoodItem", -6, -3, null, false);

        // The bottle sits under milkItem, so it stays hidden until milk is picked, yet the baby
        // animation and the water pour also hold it.
        GameObject bottle = Make.Sprite("BottleContainer", Bottle.x, Bottle.y, 1, milkItem, true);
        // Make.Frames hands back the component it was given, which is why the typed script can be
        // kept in a local here and below.
        MilkBottleMove bottleMove = Make.Frames(bottle.AddComponent<MilkBottleMove>(), 5);
        bottle.AddComponent<BottleMouthTrigger>();

        GameObject baby = Make.Sprite("Baby", 0, 0, 0);
        BabyAnimation babyAnimation = baby.AddComponent<BabyAnimation>();
        babyAnimation.baby_Character = baby;
        babyAnimation.milkBottle = bottle;
        babyAnimation.heart = HeartPrefab;
        babyAnimation.milkFeedingAnimation = Player.Sprites("milkFeedingAnimation", 30);
        babyAnimation.milkBottleMilkPouringAnimation = Player.Sprites("milkBottleMilkPouringAnimation", 21);
        babyAnimation.babyIdleBibSprite = Player.Sprites("babyIdleBibSprite", 10);
        Make.Frames(babyAnimation);

        GameObject lemon = Make.Sprite("Lemon", Lemon.x, Lemon.y, 1, lemonItem);
        lemon.AddComponent<LemonMove>().mouth = mouth;

        // Milk: water into the bottle, powder from the box, then the bottle to the mouth.
        GameObject powder = Make.Obj("PowderGroup", 0, 0, milkItem, false);
        MilkContainer milk = milkItem.AddComponent<MilkContainer>();
        GameObject water = Make.Sprite("WaterContainer", Water.x, Water.y, 1, milkItem);
        MoveWaterontainer pour = Make.Frames(water.AddComponent<MoveWaterontainer>(), 9);
        pour.waterContainer = water;
        pour.waterAnimation = Make.Sprite("WaterAnimation", 13, 0, 0, milkItem);
        // Here milkContainer means the powder group, while the spoon's milkContainer below is the
        // powder box object named MilkContainer; the two fields share a name but hold different
        // objects.
        pour.milkContainer = powder;
        pour.bottleContainer = bottle;
        milk.milkContainer = powder;
        milk.waterContainer = water;
        milk.bottleContainer = bottle;
        milk.mouth = mouth;
        Make.Frames(milk);
        GameObject powderBox = Make.Sprite("MilkContainer", PowderBox.x, PowderBox.y, 1, powder, true);
        GameObject milkSpoon = Make.Sprite("MilkSpoon", MilkSpoon.x, MilkSpoon.y, 0.6f, powder);
        MilkSpoonMove spoonMove = Make.Frames(milkSpoon.AddComponent<MilkSpoonMove>(), 4);
        spoonMove.spoon = milkSpoon;
        spoonMove.spoonMilk = Make.Sprite("SpoonMilk", 0, 0, 0, milkSpoon);
        spoonMove.milkContainer = powderBox;
        spoonMove.bottleContainer = bottle;
        // The powder drop is a child of the powder group, so it is shown and hidden together with
        // the rest of the milk tools.
        spoonMove.powderDrop = Make.Sprite("PowderDrop", 12, -1, 0, powder);

        // Noodles: the fork picks from the bowl and feeds the mouth.
        GameObject bowl = Make.Obj("NoodleBowl", 0, 0, noodleItem);
        GameObject noodle = Make.Sprite("Noodle", 0, 0, 0.8f, bowl, true);
        GameObject fork = Make.Sprite("Fork", 4, 0, 0.5f, noodleItem);
        ForkMove forkMove = Make.Frames(fork.AddComponent<ForkMove>(), 3);
        forkMove.noodleBowl = bowl;
        forkMove.noodle = noodle;
        forkMove.mouth = mouth;
        forkMove.heart = HeartPrefab;
        // forkSprite must already hold at least one sprite at this point, or this index throws, so
        // this line stays after the Make.Frames call on the fork.
        fork.GetComponent<SpriteRenderer>().sprite = forkMove.forkSprite[0];

        // Food: the spoon scoops from the bowl; the tissue box comes after the third bite.
        GameObject foodBowl = Make.Obj("FoodBowl", 0, 0, foodItem);
        GameObject bowlFood = Make.Sprite("Bowl_Food", 0, 0, 0.8f, foodBowl, true);
        GameObject spoon = Make.Sprite("Spoon", -2, 0, 0.5f, foodItem);
        SpoonMove spoonFeed = Make.Frames(spoon.AddComponent<SpoonMove>(), 2);
        spoonFeed.foodBowl = foodBowl;
        spoonFeed.bowlfood = bowlFood;
        spoonFeed.spoonfood = Make.Sprite("SpoonFood", 0, 0, 0, spoon);
        spoonFeed.mouth = mouth;
        spoonFeed.facefood = faceFood;
        spoonFeed.spoon = spoon;
        GameObject tissueBox = Make.Sprite("Tissue_Box", TissueBox.x, TissueBox.y, 1);
        Make.Frames(tissueBox.AddComponent<TissuePaperBoxAnimation>(), 3);
        // The tissue is a prefab with a 1 by 1 collider, so the copies TissueMove makes of it can
        // be hit by a press.
        GameObject tissue = Player.Prefab("TissuePaper");
        tissue.AddComponent<SpriteRenderer>();
        tissue.AddComponent<BoxCollider2D>().size = new Vector2(1, 1);
        tissueBox.AddComponent<TissueMove>().tissuePaper = tissue;
        spoonFeed.tissuePaperBox = tissueBox;
        BabyFoodFadeOut fade = faceFood.AddComponent<BabyFoodFadeOut>();
        fade.babyFood = faceFood;
        fade.heart = HeartPrefab;

        // The bib and the item panel it opens.
        GameObject panelObject = Make.UI("ItemPanelController");
        ItemPanelController panel = panelObject.AddComponent<ItemPanelController>();
        panel.itemPanel = Make.UI("ItemPanel", panelObject);
        panel.panelButton = Make.UI("PanelButton", panelObject);
        Make.Anim(panel.panelButton, "PanelButtonAnimation");
        // foodItems and foodItemButton are both four long and built in the same order, lemon,
        // milk, noodle, food, so index i pairs an item with button i.
        panel.foodItems = new[] { lemonItem, milkItem, noodleItem, foodItem };
        panel.foodItemButton = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            panel.foodItemButton[i] = Make.UI("ItemButton" + i, panel.itemPanel);
            panel.foodItemButton[i].AddComponent<Button>();
        }
        // ItemTouch sits on the panel button, which is where Pick finds it again through
        // ItemPanelController.instance.
        ItemTouch touch = panel.panelButton.AddComponent<ItemTouch>();
        touch.babyfood = faceFood;
        touch.panelButton = panel.panelButton;
        touch.babyanimation = babyAnimation;

        GameObject bib = Make.Sprite("BabyBib", Bib.x, Bib.y, 1);
        Make.Anim(bib, "BabyBibAnimation", "BabyBibReduceAlphaAnimation");
        BabyBibMove bibMove = bib.AddComponent<BabyBibMove>();
        bibMove.babybib = bib;
        bibMove.defaultbib = Make.Sprite("DefaultBib", 0, 0, 0, bib).GetComponent<SpriteRenderer>();
        bibMove.babyBibOutline = Make.Sprite("BabyBibOutline", 0, 4, 1);
        Make.Anim(bibMove.babyBibOutline, "BabyOutlineAnimation");
        bibMove.itemPanelController = panelObject;
        // This equals the BibTrigger point (0, -1), where the BabyBibTrigger sprite is placed.
        bibMove.lerpingBibPos = new Vector3(0, -1, 0);
    }

    /// <summary>Puts the bib on and picks an item from the panel, as a player would.</summary>
    public static void Pick(System.Action<ItemTouch> choice)
    {
        // Tapping the bib and then waiting 1 s, then calling the panel click straight away and
        // waiting 0.7 s, gives each step time to play before the next one; if these waits are
        // shortened, the choice can land before the panel is open.
        Player.Tap(Bib);
        Player.Run(1f);
        // ItemPanelController.instance is only there once the scene has been built and its scripts
        // have started, so Pick needs Build and at least one run first.
        ItemTouch touch = ItemPanelController.instance.panelButton.GetComponent<ItemTouch>();
        touch.PanelButtonClick();
        Player.Run(0.7f);
        choice(touch);
        Player.Run(0.6f);
    }

    /// <summary>
    /// Throws if the baby has no SpriteRenderer or its sprite is null, so it is only valid after
    /// the baby animation has set a sprite.
    /// </summary>
    public static string BabySprite { get { return BabyAnimation.instance.baby_Character.GetComponent<SpriteRenderer>().sprite.name; } }
}
