/*
 * Drives the baby's and the milk bottle's sprite animations with one coroutine,
 * AnimationController. Each run reads animationType once at its start and plays that sequence by
 * swapping SpriteRenderer sprites after fixed waits. Play only stores the type, while the Start
 * and Stop methods set a loop flag and the type and then start or stop the coroutine by name. Some
 * sequences chain themselves by changing the type and starting another run. Other scripts reach
 * the instance through the static field and set the public control flags to end the looping
 * sequences, and SoundManager and MilkBottleMove are called at set frames.
 */
using UnityEngine;
using System.Collections;
  


public class BabyAnimation : MonoBehaviour {

	public GameObject baby_Character,milkBottle, heart,storeHeart;
    public float BABY_IDLE_ANIMATION_DELAY = 0.2f, BABY_IDLE_BIBSPRITE_ANIMATION_DELAY = 0.2f, BABY_TAP_ANIMATION_DELAY = 0.2f,
               MILK_BOTTLE_WATER_POURING_ANIMATION_DELAY = 0.2f,MILK_BOTTLE_WATER_POURING_IDLE_ANIMATION_DELAY=0.1f, MILK_BOTTLE_MILK_POURING_ANIMATION_DELAY = 0.2f, MILK_BOOTLE_FEEDING_ANIMATION_DELAY = 0.2f,
               LEMON_FEEDING_ANIMATION_DELAY = 0.2f, FOOD_FEEDING_ANIMATION_DELAY = 0.2f, NOODLE_FEEDING_ANIMATION_DELAY = 0.2f, BABY_IDLE_ANIMATION_AFTER_BIB_DELAY = 0.2f;

    [Space(5)]
    [Header("CharacterIdleSprite")]
    public Sprite[] babyIdleSprite;
    [Space(5)]
    [Header("CharacterNappyIdleSprite")]
    public Sprite[] babyIdleBibSprite;
    [Space(5)]
    [Header("CharacterBabyTapSprite")]
    public Sprite[] babyTapAnimationSprite;
    [Header("CharacterBabyIdleAfterBib")]
    [Space(5)]
    public Sprite[] babyTapIdleAfterBib;

    [Header("MilkBottleWaterPouringSprite")]
    [Space(5)]
    public Sprite[] milkBottleWaterPouringAnimation;
    [Header("MilkBottleMilkPouringSprite")]
    [Space(5)]
    public Sprite[] milkBottleMilkPouringAnimation;

    [Header("MilkBottleIdleWaterAnimation")]
    [Space(5)]
    public Sprite[] milkBottleIdleWaterAnimation;
    
    [Space(5)]
    [Header("MilkFeedingSprite")]
    public Sprite[] milkFeedingAnimation;
    [Header("LemonFeedingSprite")]
    [Space(5)]
    public Sprite[] lemonFeedingAnimation;
    [Space(5)]
    [Header("FoodFeedingSprite")]
    public Sprite[] foodFeedingAnimation;
    [Header("NoodleFeedingSprite")]
    [Space(5)]
    public Sprite[] noodleFeedingAnimation;

    public Sprite defaultBabySprite;
    public Sprite defaultBabyMilkFeedSprite;

    /// <summary>
    /// Stop flags for the looping sequences. Each while loop checks its flag only between full
    /// passes, so setting one ends the loop after the current pass, not at once, and OnEnable
    /// clears them all.
    /// </summary>
    public bool controlIdleAnimation,controlIdleBibAnimation,controlwaterIdleAnimation, controlmilkfeed;
    public float counter;
    public bool controlIdleAnimationAfterBib;
    /// <summary>
    /// Set in Awake, so the last BabyAnimation to wake is the one BabyBibMove and the other scripts
    /// reach.
    /// </summary>
    public static BabyAnimation instance;

    public enum BabyCharacterAnimationType
    {
        None,
        IdleAnimationBeforeBib,
        IdleAnimationAfterBib,
        IdleAnimation,
        TapIdleAnimationAfterBib,
        MilkBottleWaterPouringAnimation,
        MilkBottleWaterPouringIdleAnimation,
        MilkBottleMilkPouringAnimation,
        MilkFeedAnimation,
        LemonFeedAnimation,
        FoodFeedAnimation,
        NoodleFeedAnimation,
    }
    /// <summary>
    /// Read only when an AnimationController run begins, so changing it later affects only the next
    /// run.
    /// </summary>
    public BabyCharacterAnimationType animationType;

    private Sprite baby_CharacterSprite;


    void Awake()
    {
        instance = this;
       
    }


    void OnEnable()
    {
        controlIdleAnimationAfterBib = false;
        controlmilkfeed = false;
        controlwaterIdleAnimation = false;
        controlIdleAnimation = false;
        controlIdleBibAnimation = false;
        animationType = BabyCharacterAnimationType.IdleAnimationBeforeBib;
        // Started with the IEnumerator overload, so StopCoroutine("AnimationController") in the
        // Stop methods does not stop this run; the pre-bib loop ends only when
        // controlIdleAnimation is set, as BabyBibMove does once the bib is placed.
        StartCoroutine(AnimationController());
    }
  

    void Update() {
        
    }

    /// <summary>
    /// Only stores the type; it takes effect the next time AnimationController is started, as the
    /// water-pouring case does straight after calling it.
    /// </summary>
    public void Play(BabyCharacterAnimationType animationtype)
    {
        animationType = animationtype;
    }

   

    /// <summary>
    /// Each frame is shown after its wait, so the first frame appears one delay after the start,
    /// and a single-pass case leaves its last frame on screen.
    /// </summary>
    public IEnumerator AnimationController()
    {

        switch (animationType)
        {
            case BabyCharacterAnimationType.IdleAnimationBeforeBib:

                // The sprite is not reset when this loop ends, so the last idle frame stays until
                // another sequence replaces it.
                while (!controlIdleAnimation) {
                    for (int i = 0; i < babyIdleSprite.Length; i++)
                    {
                        yield return new WaitForSeconds(BABY_IDLE_ANIMATION_DELAY);
                        baby_Character.GetComponent<SpriteRenderer>().sprite = babyIdleSprite[i];

                    }
                }
                break;

            case BabyCharacterAnimationType.IdleAnimationAfterBib:

                while (!controlIdleBibAnimation)
                {
                    int counter = 0,counter1=0;
                    // The desk-hit sound replays at the start of every pass. counter and counter1
                    // are locals that hide the field and restart at zero on each pass.
                    SoundManager.instance.FeedSceneHitDeskSound();
                    for (int i = 0; i < babyIdleBibSprite.Length; i++)
                    {
                        yield return new WaitForSeconds(BABY_IDLE_BIBSPRITE_ANIMATION_DELAY);
                        baby_Character.GetComponent<SpriteRenderer>().sprite = babyIdleBibSprite[i];
                        // Replays frames 0 and 1 twice more (i drops to -1, then 0), then once
                        // restarts from frame 0 after frame 8, so a 10-frame set shows 6 + 7 + 10
                        // frames per pass.
                        if (i == 1 && counter <2) { counter++; i -= 2; }
                        if(i==8 && counter1<1) { counter1++; i -= 9; }
                    }
                }
                // Reached only when the loop ends through controlIdleBibAnimation;
                // StopBibAnimation also kills this by-name run mid-pass, so on that path the
                // current frame stays showing.
                baby_Character.GetComponent<SpriteRenderer>().sprite = defaultBabySprite;
                break;

            case BabyCharacterAnimationType.IdleAnimation:
                // Each pass shows frame 0 for 1.6 s and frame 1 for 0.3 s five times, 9.5 s in
                // all, then plays the tap sequence. The loop ignores animationType and ends only
                // on controlIdleAnimationAfterBib or StopIdleAnimation.
                while (!controlIdleAnimationAfterBib)
                {
                    for (int i = 0; i < 5; i++)
                    {
                       
                        baby_Character.GetComponent<SpriteRenderer>().sprite = babyTapIdleAfterBib[0];
                        yield return new WaitForSeconds(1.6f);
                        baby_Character.GetComponent<SpriteRenderer>().sprite = babyTapIdleAfterBib[1];
                        yield return new WaitForSeconds(0.3f);

                    }
                    animationType = BabyCharacterAnimationType.TapIdleAnimationAfterBib;
                    // A new coroutine runs to its first yield at once, so the new run reads
                    // TapIdleAnimationAfterBib. Its frames then get 1.6 s before the next pass
                    // resumes setting idle frames.
                    StartCoroutine("AnimationController");
                    yield return new WaitForSeconds(1.6f);
                }
                break;

            case BabyCharacterAnimationType.TapIdleAnimationAfterBib:
                // One pass with the face sound, leaving the last tap frame showing.
                SoundManager.instance.StopFeedSceneSound();
                SoundManager.instance.FeedSceneFaceSound();
              for (int i = 0; i < babyTapAnimationSprite.Length; i++)
                {
                    yield return new WaitForSeconds(BABY_TAP_ANIMATION_DELAY);
                    baby_Character.GetComponent<SpriteRenderer>().sprite = babyTapAnimationSprite[i];
                       
                }
                break;

            case BabyCharacterAnimationType.MilkBottleWaterPouringAnimation:
                for (int i = 0; i < milkBottleWaterPouringAnimation.Length; i++)
                {
                    yield return new WaitForSeconds(MILK_BOTTLE_WATER_POURING_ANIMATION_DELAY);
                    milkBottle.GetComponent<SpriteRenderer>().sprite = milkBottleWaterPouringAnimation[i];
                   
                }
                animationType = BabyCharacterAnimationType.MilkBottleWaterPouringIdleAnimation;
                Play(BabyCharacterAnimationType.MilkBottleWaterPouringIdleAnimation);
                // Hands over to the looping idle-water sequence. This run uses the IEnumerator
                // overload, so only controlwaterIdleAnimation ends it; the by-name StopCoroutine
                // calls do not.
                StartCoroutine(AnimationController());
                break;

            case BabyCharacterAnimationType.MilkBottleMilkPouringAnimation:
                for (int i = 0; i < milkBottleMilkPouringAnimation.Length; i++)
                {
                    yield return new WaitForSeconds(MILK_BOTTLE_MILK_POURING_ANIMATION_DELAY);
                    milkBottle.GetComponent<SpriteRenderer>().sprite = milkBottleMilkPouringAnimation[i];
                    // The shake sound plays only when the array has more than 20 frames.
                    if (i == 20)
                     SoundManager.instance.FeedSceneShakeMilkSound();
                }
                // Enabled only after the last pour frame, so MilkBottleMove runs only once the
                // pour has finished.
                milkBottle.GetComponent<MilkBottleMove>().enabled = true;
                break;

            case BabyCharacterAnimationType.MilkBottleWaterPouringIdleAnimation:
                while (!controlwaterIdleAnimation) {
                    for (int i = 0; i < milkBottleIdleWaterAnimation.Length; i++)
                    {
                        yield return new WaitForSeconds(MILK_BOTTLE_WATER_POURING_IDLE_ANIMATION_DELAY);
                        milkBottle.GetComponent<SpriteRenderer>().sprite = milkBottleIdleWaterAnimation[i];
                        if (i == 7)
                            SoundManager.instance.FeedSceneShakeBottleSound();
                    }
                    // Enabled after each full pass, so the collider first turns on one pass after
                    // the idle starts, for example 8 frames × 0.1 s = 0.8 s.
                    MilkBottleMove.instance.gameObject.GetComponent<Collider2D>().enabled = true;
                }
                break;

            case BabyCharacterAnimationType.MilkFeedAnimation:
                SoundManager.instance.FeedSceneDrinkMilkSound();
                for (int i = 0; i < milkFeedingAnimation.Length; i++)
                {
                    // While controlmilkfeed is false, each frame records the old milk level and
                    // adds that frame's Time.deltaTime, not the 0.2 s wait, to milklevelCounter.
                    // Once it is true, the remaining indexes show the default feeding sprite
                    // without waiting, so the loop finishes within one frame.
                    if (!controlmilkfeed)
                    {
                        MilkBottleMove.instance.storeMilkLevelCount = MilkBottleMove.instance.milklevelCounter;
                        MilkBottleMove.instance.milklevelCounter += Time.deltaTime;
                        yield return new WaitForSeconds(MILK_BOOTLE_FEEDING_ANIMATION_DELAY);
                        baby_Character.GetComponent<SpriteRenderer>().sprite = milkFeedingAnimation[i];
                    }
                    else { baby_Character.GetComponent<SpriteRenderer>().sprite = defaultBabyMilkFeedSprite; }

                    // Index 16 marks a full stomach, so this needs at least 17 frames. With
                    // distinct frames and controlmilkfeed false throughout, it fires once, at i =
                    // 16, spawning the heart and disabling the bottle's collider.
                    if (baby_Character.GetComponent<SpriteRenderer>().sprite == milkFeedingAnimation[16])
                    {
                        SoundManager.instance.FeedSceneStomachFullSound();
                        storeHeart =Instantiate(heart, new Vector3(0, -2.07f, 0), Quaternion.Euler(new Vector3(270, 0, 0)));
                        MilkBottleMove.instance.gameObject.GetComponent<Collider2D>().enabled = false;
                    }
                    
                }
                // Each feeding case ends by starting the after-bib idle loop by name, so
                // StopIdleAnimation can cancel it.
                StartIdleAnimation();
                break;

            case BabyCharacterAnimationType.LemonFeedAnimation:
                SoundManager.instance.StopFeedSceneSound();
                SoundManager.instance.FeedSceneEatLemonSound();
                for (int i = 0; i < lemonFeedingAnimation.Length; i++)
                {
                    yield return new WaitForSeconds(LEMON_FEEDING_ANIMATION_DELAY);
                    baby_Character.GetComponent<SpriteRenderer>().sprite = lemonFeedingAnimation[i];
                    
                }
                StartIdleAnimation();
                break;

            case BabyCharacterAnimationType.NoodleFeedAnimation:
                SoundManager.instance.StopFeedSceneSound();
                SoundManager.instance.FeedSceneEatNoodleSound();
                for (int i = 0; i < noodleFeedingAnimation.Length; i++)
                {
                    yield return new WaitForSeconds(NOODLE_FEEDING_ANIMATION_DELAY);
                    baby_Character.GetComponent<SpriteRenderer>().sprite = noodleFeedingAnimation[i];
                   

                }
               
                animationType = BabyCharacterAnimationType.None;
                StartIdleAnimation();
                break;

            case BabyCharacterAnimationType.FoodFeedAnimation:
                int counter2 = 0;
                SoundManager.instance.StopFeedSceneSound();
                SoundManager.instance.FeedSceneEatFoodSound();
                for (int i = 0; i < foodFeedingAnimation.Length; i++)
                {
                    yield return new WaitForSeconds(FOOD_FEEDING_ANIMATION_DELAY);
                    baby_Character.GetComponent<SpriteRenderer>().sprite = foodFeedingAnimation[i];
                    // Replays frames 2 and 3 three more times: i goes 0,1,2,3,2,3,2,3,2,3,4…, so
                    // an n-frame set shows n + 6 frames. This needs at least 4 frames.
                    if (i == 3 && counter2 < 3) { counter2++; i -= 2; }
                   
                }
                animationType = BabyCharacterAnimationType.None;
                StartIdleAnimation();
                break;

        }

    }

    public void StopIdleAnimation()
    {
        // The flag also ends a loop that was not started by name. StopCoroutine by name at once
        // stops every run started with the string overload, including a tap sequence in progress.
        controlIdleAnimationAfterBib = true;
        animationType = BabyCharacterAnimationType.None;
        StopCoroutine("AnimationController");
      
    }

    public void StartIdleAnimation()
    {
       
        controlIdleAnimationAfterBib = false;
        animationType = BabyCharacterAnimationType.IdleAnimation;
        // Started by name so that StopIdleAnimation can cancel it.
        StartCoroutine("AnimationController");
    }


    public void StopBibAnimation()
    {
        controlIdleBibAnimation = true;
        animationType = BabyCharacterAnimationType.None;
        // Cancels a by-name bib loop mid-pass, so the default-sprite reset after that loop is
        // skipped.
        StopCoroutine("AnimationController");
    }

    public void StartBibAnimation()
    {
        controlIdleBibAnimation = false;
        animationType = BabyCharacterAnimationType.IdleAnimationAfterBib;

        StartCoroutine("AnimationController");
    }

    
}
