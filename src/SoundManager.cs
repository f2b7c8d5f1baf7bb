/*
 * Plays the game's sound effects from one GameObject that survives scene loads, with one
 * AudioSource for each clip set in the Inspector. Awake creates the button-tap source and keeps
 * the first SoundManager as the static instance; later copies destroy themselves. OnEnable then
 * adds a source for every other clip, so each effect has its own channel and different effects can
 * overlap. The public Play methods check the shared static soundEnable flag and skip a source that
 * is already sounding. Stop methods silence one scene's group at a time. Background music is not
 * played here; ChangeBackgroundAudio hands a clip from bgAudio to BackGroundAudioloop.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds every clip with its matching AudioSource. The static instance field gives access to the
/// copy that survives, and all playback goes through the methods below.
/// </summary>
public class SoundManager : MonoBehaviour {


    /// <summary>
    /// Awake copies this clip into buttonTapAudio once, so assigning a different clip here after
    /// Awake does not change what ButtonTapAudioPlay plays.
    /// </summary>
    public AudioClip buttonTapAudioClip;
    /// <summary>
    /// Created in Awake rather than OnEnable, so it already exists when the singleton check runs.
    /// </summary>
    private AudioSource buttonTapAudio;
    
    /// <summary>
    /// Static, so every SoundManager and every scene share it. A bool starts false, so no effect
    /// plays and no Stop method acts until other code sets it true. Every Play and Stop method here
    /// reads it first.
    /// </summary>
    public static bool soundEnable;
    /// <summary>
    /// Static like soundEnable and also false by default. Only ChangeBackgroundAudio reads it, so
    /// it has no effect on sound effects.
    /// </summary>
    public static bool musicEnable;
    /// <summary>
    /// Tracks chosen by position in ChangeBackgroundAudio. Valid indices run from 0 to Length - 1;
    /// with three clips, index 3 throws IndexOutOfRangeException.
    /// </summary>
    public AudioClip[] bgAudio;
    
    /// <summary>
    /// Each clip field below pairs with a source field of the same stem. OnEnable adds the source
    /// and loads the clip into it, and the Play method for that stem plays it.
    /// </summary>
    [Header("Character Audios")]
    public AudioClip charTouchRightFoot_Clip;
    /// <summary>
    /// Private sources stay null until OnEnable runs. A Play call before that throws
    /// NullReferenceException when soundEnable is true; when it is false, the &amp;&amp; stops
    /// before the source is read.
    /// </summary>
    AudioSource charTouchRightFoot_Source;
    public AudioClip charTouchLeftFoot_Clip;
    AudioSource charTouchLeftFoot_Source;
    public AudioClip charTouchLeftHand_Clip;
    AudioSource charTouchLeftHand_Source;
    public AudioClip charTouchRightHand_Clip;
    AudioSource charTouchRightHand_Source;
    

    //NAPPY CHANGE SOUND 
    public AudioClip nappyChangeCrySound_Clip;
     /// <summary>
     /// Although public and visible in the Inspector, this source is replaced in OnEnable by a
     /// newly added AudioSource. Anything assigned to it in the editor is overwritten. The same
     /// holds for the other public _Source fields.
     /// </summary>
     public AudioSource nappyChangeCrySound_Source;
    public AudioClip nappyChangeFartSound_Clip;
    AudioSource nappyChangeFartSound_Source;
    public AudioClip nappyChangeLaughSound_Clip;
     public AudioSource nappyChangeLaughSound_Source;
    public AudioClip nappyTakeoff_Clip;
    AudioSource nappyTakeoff_Source;
    public AudioClip nappyTakeon_Clip;
    AudioSource nappyTakeon_Source;
    public AudioClip nappyToTrash_Clip;
    AudioSource nappyToTrash_Source;
    public AudioClip nappyChangeHeart_Clip;
    AudioSource nappyChangeHeart_Source;
    public AudioClip nappyChangeNewDiaper_Clip;
    AudioSource nappyChangeNewDiaper_Source;
    public AudioClip nappyChangeDiaperOut_Clip;
    AudioSource nappyChangeDiaperOut_Source;
    public AudioClip nappyChangeSmallCry_Clip;
      public AudioSource nappyChangeSmallCry_Source;
    public AudioClip nappyChangeJumpout_Clip;
     public AudioSource nappyChangeJumpout_Source;


    //TOY SCENE SOUND
    public AudioClip  toySceneLaugh_Clip;
        public AudioSource toySceneLaugh_Source;
    public AudioClip toySceneDropRattle_Clip;
        public AudioSource toySceneDropRattle_Source;
    public AudioClip toySceneJoker_Clip;
        public AudioSource toySceneJoker_Source;
    public AudioClip toySceneBunny_Clip;
        public AudioSource toySceneBunny_Source;
    public AudioClip toySceneHappy_Clip;
        public AudioSource toySceneHappy_Source;
    public AudioClip toySceneFrightened_Clip;
        public AudioSource  toySceneFrightened_Source;
    public AudioClip toySceneBoom_Clip;
    AudioSource toySceneBoom_Source;
    public AudioClip  toySceneKiss_Clip;
        public AudioSource  toySceneKiss_Source;
    public AudioClip toyScenePop_Clip;
    AudioSource toyScenePop_Source;
    public AudioClip  toySceneBall_Clip;
        public AudioSource toySceneBall_Source;
    public AudioClip  toySceneOpeningBox_Clip;
        public AudioSource toySceneOpeningBox_Source;
    public AudioClip  toySceneClosingBox_Clip;
        public AudioSource toySceneClosingBox_Source;
    public AudioClip  toySceneJump_Clip;
        public AudioSource toySceneJump_Source;

    /// <summary>
    /// Played only through ShakingSound, both by direct calls and by the one-second loop. No Stop
    /// method calls Stop on it.
    /// </summary>
    public AudioSource shakingSound_AudioSource;
    /// <summary>
    /// Loaded into shakingSound_AudioSource in the toy block of OnEnable.
    /// </summary>
    public AudioClip shakingSound_AudioClip;

    //FEED SCENE SOUND
    public AudioClip feedSceneAddPowder_Clip;
        public AudioSource feedSceneAddPowder_Source;
        public AudioClip feedSceneDrinkMilk_Clip;
        public AudioSource feedSceneDrinkMilk_Source;
        public AudioClip feedSceneStomachFull_Clip;
        public AudioSource feedSceneStomachFull_Source;
        public AudioClip feedScenePourWater_Clip;
        public AudioSource feedScenePourWater_Source;
        public AudioClip feedSceneEatFood_Clip;
        public AudioSource feedSceneEatFood_Source;
        public AudioClip feedSceneEatNoodle_Clip;
        public AudioSource feedSceneEatNoodle_Source;
        public AudioClip feedSceneEatLemon_Clip;
        public AudioSource feedSceneEatLemon_Source;
        public AudioClip feedSceneMoveThings_Clip;
        public AudioSource feedSceneMoveThings_Source;
        public AudioClip feedSceneBibDown_Clip;
        public AudioSource feedSceneBibDown_Source;
        public AudioClip feedSceneCleanMouth_Clip;
        public AudioSource feedSceneCleanMouth_Source;
        public AudioClip feedSceneFace_Clip;
        public AudioSource feedSceneFace_Source;
        public AudioClip feedSceneHitDesk_Clip;
        public AudioSource feedSceneHitDesk_Source;
        public AudioClip feedSceneNoToEat_Clip;
        public AudioSource feedSceneNoToEat_Source;
        public AudioClip feedSceneWantToEat_Clip;
        public AudioSource feedSceneWantToEat_Source;
        public AudioClip feedSceneFoodToDesk_Clip;
        public AudioSource feedSceneFoodToDesk_Source;
        public AudioClip feedSceneShakeBottle_Clip;
        public AudioSource feedSceneShakeBottle_Source;
        public AudioClip feedSceneShakeMilk_Clip;
        public AudioSource feedSceneShakeMilk_Source;
        public AudioClip feedSceneGetFood_Clip;
        public AudioSource feedSceneGetFood_Source;

    // SLEEP & PLAY SCENE
    public AudioClip sleepSceneBed_Clip;
        public AudioSource sleepSceneBed_source;
    public AudioClip sleepSceneBigEyes_Clip;
        public AudioSource sleepSceneBigEyes_source;
    public AudioClip sleepSceneBlink_Clip;
        public AudioSource sleepSceneBlink_source;
    public AudioClip sleepSceneClock_Clip;
        public AudioSource sleepSceneClock_source;
    public AudioClip sleepSceneCold_Clip;
        public AudioSource sleepSceneCold_source;
    public AudioClip sleepSceneDizzy_Clip;
        public AudioSource sleepSceneDizzy_source;
    public AudioClip sleepSceneWakeUp_Clip;
        public AudioSource sleepSceneWakeUp_source;
    public AudioClip sleepSceneParticle_Clip;
        public AudioSource sleepSceneParticle_source;
    public AudioClip sleepSceneSmile_Clip;
        public AudioSource sleepSceneSmile_source;
    public AudioClip sleepSceneSnore_Clip;
        public AudioSource sleepSceneSnore_source;
    public AudioClip sleepSceneStretch_Clip;
        public AudioSource sleepSceneStretch_source;
    public AudioClip sleepSceneSwayOne_Clip;
        public AudioSource sleepSceneSwayOne_source;
    public AudioClip sleepSceneSwayTwo_Clip;
        public AudioSource sleepSceneSwayTwo_source;
    public AudioClip sleepSceneSlowSway_Clip;
        public AudioSource sleepSceneSlowSway_source;



    //OPEING SCENE SOUND

    [Header("Opening Scenes Sound")]
    public AudioClip openingNappyScene_Clip;
    public AudioSource openingNappyScene_Source;
    public AudioClip openingFeedScene_Clip;
    public AudioSource openingFeedScene_Source;
    public AudioClip openingToyScene_Clip;
    public AudioSource openingToyScene_Source;
    public AudioClip openingSleepScene_Clip;
    public AudioSource openingSleepScene_Source;
    public AudioClip openingSplashScene_Clip;
    public AudioSource openingSplashScene_Source;

    /// <summary>
    /// Set by the first SoundManager whose Awake runs. Any later copy destroys its own GameObject,
    /// so this field keeps pointing at the one kept by DontDestroyOnLoad.
    /// </summary>
    public static SoundManager instance;


    /// <summary>
    /// Awake runs before OnEnable on the same object. It builds the tap source, then keeps only the
    /// first instance. Because the surviving object is marked DontDestroyOnLoad, every AudioSource
    /// added to it here and in OnEnable goes with it through scene changes.
    /// </summary>
    void Awake()
    {
       
            // This runs before the singleton check, so a duplicate also gets a tap source before
            // its GameObject is destroyed.
            buttonTapAudio = gameObject.AddComponent<AudioSource>();

        buttonTapAudio.clip = buttonTapAudioClip;
       

        //if instance is null assign it to this soundmanager
        if (instance == null)
        {
            // From here on, callers reach this object through SoundManager.instance.
            instance = this;
        }
        else
        {
            //also destroy this soundmanager if another is found, this is to ensure that there is only one
            //if there were more than one soundmanager, there will be more than one music playing as well
            //it is best practice to have a script that manages sound only in one gameObject
            Destroy(gameObject);
            // Leaving early means the duplicate is never marked DontDestroyOnLoad.
            return;
        }


        //ensure that soundmanager will not be destroyed when changing scene
        DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// Adds one AudioSource per clip to this GameObject and loads its clip, grouped by scene. Every
    /// Play and Stop method below reads the fields set here. A clip left empty in the Inspector
    /// still gets a source, whose clip is null.
    /// </summary>
    void OnEnable()
    {


        // CHAR TOUCH
        {
            // Each limb has its own source. A right-foot sound and a left-hand sound can therefore
            // play at the same moment, while a second right-foot call during the first is dropped
            // by the isPlaying check.
            charTouchRightFoot_Source = gameObject.AddComponent<AudioSource>();
            charTouchRightFoot_Source.clip = charTouchRightFoot_Clip;

            charTouchLeftFoot_Source = gameObject.AddComponent<AudioSource>();
            charTouchLeftFoot_Source.clip = charTouchLeftFoot_Clip;

            charTouchLeftHand_Source = gameObject.AddComponent<AudioSource>();
            charTouchLeftHand_Source.clip = charTouchLeftHand_Clip;

            charTouchRightHand_Source = gameObject.AddComponent<AudioSource>();
            charTouchRightHand_Source.clip = charTouchRightHand_Clip;

        }





        //NAPPY CHANGE
        {

            // Nappy-change sources. Cry, small cry and laugh are the three that
            // StopNappySceneSound silences.
            nappyChangeCrySound_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeCrySound_Source.clip = nappyChangeCrySound_Clip;

            nappyChangeFartSound_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeFartSound_Source.clip = nappyChangeFartSound_Clip;

            nappyChangeLaughSound_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeLaughSound_Source.clip = nappyChangeLaughSound_Clip;

            nappyTakeoff_Source = gameObject.AddComponent<AudioSource>();
            nappyTakeoff_Source.clip = nappyTakeoff_Clip;

            nappyTakeon_Source = gameObject.AddComponent<AudioSource>();
            nappyTakeon_Source.clip = nappyTakeon_Clip;

            nappyToTrash_Source = gameObject.AddComponent<AudioSource>();
            nappyToTrash_Source.clip = nappyToTrash_Clip;

            nappyChangeHeart_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeHeart_Source.clip = nappyChangeHeart_Clip;

            nappyChangeNewDiaper_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeNewDiaper_Source.clip = nappyChangeNewDiaper_Clip;

            nappyChangeDiaperOut_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeDiaperOut_Source.clip = nappyChangeDiaperOut_Clip;

            nappyChangeSmallCry_Source = gameObject.AddComponent<AudioSource>();
            nappyChangeSmallCry_Source.clip = nappyChangeSmallCry_Clip;

            nappyChangeJumpout_Source=gameObject.AddComponent<AudioSource>();
            nappyChangeJumpout_Source.clip=nappyChangeJumpout_Clip;

            nappyChangeJumpout_Source=gameObject.AddComponent<AudioSource>();
            nappyChangeJumpout_Source.clip=nappyChangeJumpout_Clip;

            nappyChangeJumpout_Source=gameObject.AddComponent<AudioSource>();
            nappyChangeJumpout_Source.clip=nappyChangeJumpout_Clip;
        }





        //TOY SCENE SOUND

        {

            // Toy-scene sources. All thirteen created here, from laugh to jump, are the ones
            // StopToySceneSound stops.
            toySceneLaugh_Source= gameObject.AddComponent<AudioSource>();
            toySceneLaugh_Source.clip=toySceneLaugh_Clip;

            toySceneDropRattle_Source= gameObject.AddComponent<AudioSource>();
            toySceneDropRattle_Source.clip=toySceneDropRattle_Clip;

            toySceneJoker_Source= gameObject.AddComponent<AudioSource>();
            toySceneJoker_Source.clip=toySceneJoker_Clip;

            toySceneBunny_Source= gameObject.AddComponent<AudioSource>();
            toySceneBunny_Source.clip=toySceneBunny_Clip;

            toySceneHappy_Source= gameObject.AddComponent<AudioSource>();
            toySceneHappy_Source.clip=toySceneHappy_Clip;

            toySceneFrightened_Source= gameObject.AddComponent<AudioSource>();
            toySceneFrightened_Source.clip=toySceneFrightened_Clip;

            toySceneBoom_Source= gameObject.AddComponent<AudioSource>();
            toySceneBoom_Source.clip=toySceneBoom_Clip;

            toySceneKiss_Source= gameObject.AddComponent<AudioSource>();
            toySceneKiss_Source.clip=toySceneKiss_Clip;

            toyScenePop_Source= gameObject.AddComponent<AudioSource>();
            toyScenePop_Source.clip=toyScenePop_Clip;

            toySceneBall_Source= gameObject.AddComponent<AudioSource>();
            toySceneBall_Source.clip=toySceneBall_Clip;

            toySceneOpeningBox_Source= gameObject.AddComponent<AudioSource>();
            toySceneOpeningBox_Source.clip=toySceneOpeningBox_Clip;

            toySceneClosingBox_Source= gameObject.AddComponent<AudioSource>();
            toySceneClosingBox_Source.clip=toySceneClosingBox_Clip;

            toySceneJump_Source= gameObject.AddComponent<AudioSource>();
            toySceneJump_Source.clip=toySceneJump_Clip;

            // The shaking source is built with the toy block, but StopToySceneSound does not
            // include it. StartShakingSound and StopShakingSound control how often it is
            // retriggered.
            shakingSound_AudioSource = gameObject.AddComponent<AudioSource>();
            shakingSound_AudioSource.clip = shakingSound_AudioClip;

        }




        //FEED SCENE
        {

            // Feed-scene sources, one per clip, read by the FeedScene Play methods and by
            // StopFeedSceneSound.
            feedSceneAddPowder_Source = gameObject.AddComponent<AudioSource>();
            feedSceneAddPowder_Source.clip = feedSceneAddPowder_Clip;

            feedSceneDrinkMilk_Source = gameObject.AddComponent<AudioSource>();
            feedSceneDrinkMilk_Source.clip = feedSceneDrinkMilk_Clip;

            feedSceneStomachFull_Source = gameObject.AddComponent<AudioSource>();
            feedSceneStomachFull_Source.clip = feedSceneStomachFull_Clip;

            feedScenePourWater_Source = gameObject.AddComponent<AudioSource>();
            feedScenePourWater_Source.clip = feedScenePourWater_Clip;

            feedSceneEatFood_Source = gameObject.AddComponent<AudioSource>();
            feedSceneEatFood_Source.clip = feedSceneEatFood_Clip;

            feedSceneEatNoodle_Source = gameObject.AddComponent<AudioSource>();
            feedSceneEatNoodle_Source.clip = feedSceneEatNoodle_Clip;

            feedSceneEatLemon_Source = gameObject.AddComponent<AudioSource>();
            feedSceneEatLemon_Source.clip = feedSceneEatLemon_Clip;

            feedSceneMoveThings_Source = gameObject.AddComponent<AudioSource>();
            feedSceneMoveThings_Source.clip = feedSceneMoveThings_Clip;

            feedSceneBibDown_Source = gameObject.AddComponent<AudioSource>();
            feedSceneBibDown_Source.clip = feedSceneBibDown_Clip;

            feedSceneCleanMouth_Source = gameObject.AddComponent<AudioSource>();
            feedSceneCleanMouth_Source.clip = feedSceneCleanMouth_Clip;

            feedSceneFace_Source = gameObject.AddComponent<AudioSource>();
            feedSceneFace_Source.clip = feedSceneFace_Clip;

            feedSceneHitDesk_Source = gameObject.AddComponent<AudioSource>();
            feedSceneHitDesk_Source.clip = feedSceneHitDesk_Clip;

            feedSceneNoToEat_Source = gameObject.AddComponent<AudioSource>();
            feedSceneNoToEat_Source.clip = feedSceneNoToEat_Clip;

            feedSceneWantToEat_Source = gameObject.AddComponent<AudioSource>();
            feedSceneWantToEat_Source.clip = feedSceneWantToEat_Clip;

            feedSceneFoodToDesk_Source = gameObject.AddComponent<AudioSource>();
            feedSceneFoodToDesk_Source.clip = feedSceneFoodToDesk_Clip;

            feedSceneShakeBottle_Source = gameObject.AddComponent<AudioSource>();
            feedSceneShakeBottle_Source.clip = feedSceneShakeBottle_Clip;

            feedSceneShakeMilk_Source = gameObject.AddComponent<AudioSource>();
            feedSceneShakeMilk_Source.clip = feedSceneShakeMilk_Clip;

            feedSceneGetFood_Source = gameObject.AddComponent<AudioSource>();
            feedSceneGetFood_Source.clip = feedSceneGetFood_Clip;

        }





        //SLEEP SCENES
        {

            // Sleep-scene sources. The snore source is created before wake-up here, while the
            // fields are declared in another order; the order makes no difference because every
            // effect has its own source.
            sleepSceneBed_source = gameObject.AddComponent<AudioSource>();
            sleepSceneBed_source.clip = sleepSceneBed_Clip;

            sleepSceneBigEyes_source = gameObject.AddComponent<AudioSource>();
            sleepSceneBigEyes_source.clip = sleepSceneBigEyes_Clip;

            sleepSceneBlink_source = gameObject.AddComponent<AudioSource>();
            sleepSceneBlink_source.clip = sleepSceneBlink_Clip;

            sleepSceneClock_source = gameObject.AddComponent<AudioSource>();
            sleepSceneClock_source.clip = sleepSceneClock_Clip;

            sleepSceneCold_source = gameObject.AddComponent<AudioSource>();
            sleepSceneCold_source.clip = sleepSceneCold_Clip;

            sleepSceneDizzy_source = gameObject.AddComponent<AudioSource>();
            sleepSceneDizzy_source.clip = sleepSceneDizzy_Clip;


            sleepSceneSnore_source = gameObject.AddComponent<AudioSource>();
            sleepSceneSnore_source.clip = sleepSceneSnore_Clip;

            sleepSceneWakeUp_source = gameObject.AddComponent<AudioSource>();
            sleepSceneWakeUp_source.clip = sleepSceneWakeUp_Clip;

            sleepSceneParticle_source = gameObject.AddComponent<AudioSource>();
            sleepSceneParticle_source.clip = sleepSceneParticle_Clip;

            sleepSceneSmile_source = gameObject.AddComponent<AudioSource>();
            sleepSceneSmile_source.clip = sleepSceneSmile_Clip;

        
            sleepSceneStretch_source = gameObject.AddComponent<AudioSource>();
            sleepSceneStretch_source.clip = sleepSceneStretch_Clip;

            sleepSceneSwayOne_source = gameObject.AddComponent<AudioSource>();
            sleepSceneSwayOne_source.clip = sleepSceneSwayOne_Clip;

            sleepSceneSwayTwo_source = gameObject.AddComponent<AudioSource>();
            sleepSceneSwayTwo_source.clip = sleepSceneSwayTwo_Clip;

            sleepSceneSlowSway_source = gameObject.AddComponent<AudioSource>();
            sleepSceneSlowSway_source.clip = sleepSceneSlowSway_Clip;
        }





        //OPENING SCENES
        {
            // Opening-scene sources, separate from the scene groups, so StopAllSound leaves them
            // playing and StopOpeningSounds is needed to silence them.
            openingNappyScene_Source = gameObject.AddComponent<AudioSource>();
        openingNappyScene_Source.clip = openingNappyScene_Clip;

            openingFeedScene_Source = gameObject.AddComponent<AudioSource>();
            openingFeedScene_Source.clip = openingFeedScene_Clip;

            openingToyScene_Source = gameObject.AddComponent<AudioSource>();
            openingToyScene_Source.clip = openingToyScene_Clip;

            openingSleepScene_Source = gameObject.AddComponent<AudioSource>();
        openingSleepScene_Source.clip = openingSleepScene_Clip;
            
            openingSplashScene_Source = gameObject.AddComponent<AudioSource>();
        openingSplashScene_Source.clip = openingSplashScene_Clip;
        }

}
    

    // Use this for initialization
    void Start () {

      
       
		
	}
	
	// Update is called once per frame
	void Update () {
    }

    /// <summary>
    /// Plays the tap only when soundEnable is true and the tap is not already sounding. With a 0.3
    /// s clip, two taps 0.1 s apart give one sound, because the second call sees isPlaying true and
    /// does nothing.
    /// </summary>
    public void ButtonTapAudioPlay()
    {
               

        if (soundEnable && !buttonTapAudio.isPlaying)
        {
            buttonTapAudio.Play();
        }

    }

    /// <summary>
    /// Starts background track number index on the AudioSource reached through
    /// BackGroundAudioloop.Instance. When musicEnable is false, nothing changes and the index is
    /// not checked.
    /// </summary>
    public void ChangeBackgroundAudio(int index)
    {
        if (musicEnable)
        {
            // Changing the clip and calling Play restarts playback from the beginning, even when
            // the same track was already playing.
            BackGroundAudioloop.Instance.bgAudio.clip = bgAudio[index];
            BackGroundAudioloop.Instance.bgAudio.Play();
        }
      

    }



    /// <summary>
    /// Each character-touch method follows one pattern: it plays only when soundEnable is set and
    /// that limb's source is idle. Otherwise the call is dropped rather than queued or restarted.
    /// </summary>
    public void RightFootSound()
    {
        if (soundEnable && !charTouchRightFoot_Source.isPlaying)
        {
            charTouchRightFoot_Source.Play();
        }
    }
    /// <summary>
    /// Left-foot touch; the same idle check as the right foot, on its own source.
    /// </summary>
    public void LeftFootSound()
    {
        if (soundEnable && !charTouchLeftFoot_Source.isPlaying)
        {
            charTouchLeftFoot_Source.Play();
        }
    }

    /// <summary>
    /// Left-hand touch; it does not wait for or block the foot sounds, which use other sources.
    /// </summary>
    public void LeftHandSound()
    {
        if (soundEnable && !charTouchLeftHand_Source.isPlaying)
        {
            charTouchLeftHand_Source.Play();
        }
    }

    /// <summary>
    /// Right-hand touch; a repeat call while the clip plays is ignored.
    /// </summary>
    public void RightHandSound()
    {
        if (soundEnable && !charTouchRightHand_Source.isPlaying)
        {
            charTouchRightHand_Source.Play();
        }
    }


    /// <summary>
    /// Starts the cry unless it is already sounding. NappyChangeStopCrySound and
    /// StopNappySceneSound are the two ways to cut it short.
    /// </summary>
    public void NappyChangeCrySound()
    {
        if (soundEnable && !nappyChangeCrySound_Source.isPlaying)
        {
            nappyChangeCrySound_Source.Play();
        }
    }

    /// <summary>
    /// Stops the cry only while it is playing and soundEnable is true. If soundEnable was switched
    /// off after the cry started, this call leaves it running.
    /// </summary>
    public void NappyChangeStopCrySound()
    {
       
        if (soundEnable && nappyChangeCrySound_Source.isPlaying)
        {
            nappyChangeCrySound_Source.Stop();
        }
    }

    /// <summary>
    /// The fart effect plays to its end; no Stop method here includes its source.
    /// </summary>
    public void NappyChangeFartSound()
    {
        if (soundEnable && !nappyChangeFartSound_Source.isPlaying)
        {
            nappyChangeFartSound_Source.Play();
        }
    }

    /// <summary>
    /// The laugh is one of the three sources stopped by StopNappySceneSound.
    /// </summary>
    public void NappyChangeLaughSound()
    {
        if (soundEnable && !nappyChangeLaughSound_Source.isPlaying)
        {
            nappyChangeLaughSound_Source.Play();
        }
    }

    /// <summary>
    /// Removing the nappy; a repeat call during the clip is ignored.
    /// </summary>
    public void NappyTakeOFFSound()
    {
        if (soundEnable && !nappyTakeoff_Source.isPlaying)
        {
            nappyTakeoff_Source.Play();
        }
    }

    /// <summary>
    /// Putting the nappy on; it uses a separate source from take-off, so the two clips can overlap.
    /// </summary>
    public void NappyTakeONSound()
    {
        if (soundEnable && !nappyTakeon_Source.isPlaying)
        {
            nappyTakeon_Source.Play();
        }
    }

    /// <summary>
    /// Nappy-to-trash effect, played once per idle period of its source.
    /// </summary>
    public void NappyToTrashSound()
    {
        if (soundEnable && !nappyToTrash_Source.isPlaying)
        {
            nappyToTrash_Source.Play();
        }
    }

    /// <summary>
    /// Heart effect; repeat calls while it sounds are dropped.
    /// </summary>
    public void NappyHeartSound()
    {
        if (soundEnable && !nappyChangeHeart_Source.isPlaying)
        {
            nappyChangeHeart_Source.Play();
        }
    }

    /// <summary>
    /// New-diaper effect, with the same soundEnable and isPlaying guard.
    /// </summary>
    public void NappyChangeNewDiaperSound()
    {
        if (soundEnable && !nappyChangeNewDiaper_Source.isPlaying)
        {
            nappyChangeNewDiaper_Source.Play();
        }
    }

    /// <summary>
    /// Diaper-out effect, with the same guard.
    /// </summary>
    public void NappyChangeDiaperOutSound()
    {
        if (soundEnable && !nappyChangeDiaperOut_Source.isPlaying)
        {
            nappyChangeDiaperOut_Source.Play();
        }
    }

    /// <summary>
    /// The small cry is separate from the main cry, so both can sound together. StopNappySceneSound
    /// stops both.
    /// </summary>
    public void NappyChangeSmallCrySound()
    {
        if (soundEnable && !nappyChangeSmallCry_Source.isPlaying)
        {
            nappyChangeSmallCry_Source.Play();
        }
    }

    /// <summary>
    /// Plays through whatever source nappyChangeJumpout_Source refers to after OnEnable.
    /// </summary>
    public void NappyChangeJumpoutSound()
    {
        if (soundEnable && !nappyChangeJumpout_Source.isPlaying)
        {
            nappyChangeJumpout_Source.Play();
        }
    }

    /// <summary>
    /// Stops only the cry, small cry and laugh sources; the other nappy effects run to their
    /// natural end. Stop on a source that is idle does nothing, so no isPlaying check is needed
    /// here.
    /// </summary>
    public void StopNappySceneSound()
    {
        if (soundEnable)
        {
         nappyChangeCrySound_Source.Stop();
            nappyChangeSmallCry_Source.Stop();
            nappyChangeLaughSound_Source.Stop();
        }
    }






   
    /// <summary>
    /// Toy-scene effects share the guard used above: soundEnable must be true and this clip must
    /// not already be sounding.
    /// </summary>
    public void ToySceneLaughSound()
    {
        if (soundEnable && !toySceneLaugh_Source.isPlaying)
        {
            toySceneLaugh_Source.Play();
        }
    }

    /// <summary>
    /// Rattle drop; a quick second drop while the clip plays gives no second sound.
    /// </summary>
    public void ToySceneDropRattleSound()
    {
        if (soundEnable && !toySceneDropRattle_Source.isPlaying)
        {
            toySceneDropRattle_Source.Play();
        }
    }
    /// <summary>
    /// Joker effect, on its own source.
    /// </summary>
    public void ToySceneJokerSound()
    {
        if (soundEnable && !toySceneJoker_Source.isPlaying)
        {
            toySceneJoker_Source.Play();
        }
    }
    /// <summary>
    /// Bunny effect, on its own source.
    /// </summary>
    public void ToySceneBunnySound()
    {
        if (soundEnable && !toySceneBunny_Source.isPlaying)
        {
            toySceneBunny_Source.Play();
        }
    }
    /// <summary>
    /// Happy effect; it can overlap the laugh because they use different sources.
    /// </summary>
    public void ToySceneHappySound()
    {
        if (soundEnable && !toySceneHappy_Source.isPlaying)
        {
            toySceneHappy_Source.Play();
        }
    }
    /// <summary>
    /// Frightened effect, with the same guard.
    /// </summary>
    public void ToySceneFrightenedSound()
    {
        if (soundEnable && !toySceneFrightened_Source.isPlaying)
        {
            toySceneFrightened_Source.Play();
        }
    }
    /// <summary>
    /// Boom effect; its source is private, unlike most toy sources.
    /// </summary>
    public void ToySceneBoomSound()
    {
        if (soundEnable && !toySceneBoom_Source.isPlaying)
        {
            toySceneBoom_Source.Play();
        }
    }
    /// <summary>
    /// Kiss effect, with the same guard.
    /// </summary>
    public void ToySceneKissSound()
    {
        if (soundEnable && !toySceneKiss_Source.isPlaying)
        {
            toySceneKiss_Source.Play();
        }
    }
    /// <summary>
    /// Pop effect; its source is private.
    /// </summary>
    public void ToyScenePopSound()
    {
        if (soundEnable && !toyScenePop_Source.isPlaying)
        {
            toyScenePop_Source.Play();
        }
    }
    /// <summary>
    /// Ball effect, with the same guard.
    /// </summary>
    public void ToySceneBallSound()
    {
        if (soundEnable && !toySceneBall_Source.isPlaying)
        {
            toySceneBall_Source.Play();
        }
    }
    /// <summary>
    /// Opening-box effect; it uses a different source from the closing box, so opening and closing
    /// clips can overlap.
    /// </summary>
    public void ToySceneOpeningBoxSound()
    {
        if (soundEnable && !toySceneOpeningBox_Source.isPlaying)
        {
            toySceneOpeningBox_Source.Play();
        }
    }
    /// <summary>
    /// Closing-box effect, with the same guard.
    /// </summary>
    public void ToySceneClosingBoxSound()
    {
        if (soundEnable && !toySceneClosingBox_Source.isPlaying)
        {
            toySceneClosingBox_Source.Play();
        }
    }
    /// <summary>
    /// Jump effect, with the same guard.
    /// </summary>
    public void ToySceneJumpSound()
    {
        if (soundEnable && !toySceneJump_Source.isPlaying)
        {
            toySceneJump_Source.Play();
        }
    }



    /// <summary>
    /// Calls Stop on all thirteen toy sources whether they are playing or not, but only when
    /// soundEnable is true. The shaking source and the shaking loop are left alone.
    /// </summary>
    public void StopToySceneSound()
    {
        if (soundEnable )
        {
         toySceneLaugh_Source.Stop();
            toySceneDropRattle_Source.Stop();
            toySceneJoker_Source.Stop();
            toySceneBunny_Source.Stop();
            toySceneHappy_Source.Stop();
            toySceneFrightened_Source.Stop();
            toySceneBoom_Source.Stop();
            toySceneKiss_Source.Stop();
            toyScenePop_Source.Stop();
            toySceneBall_Source.Stop();
            toySceneOpeningBox_Source.Stop();
            toySceneClosingBox_Source.Stop();
            toySceneJump_Source.Stop();
        }
    }






    //FEED SCENE

    public void FeedSceneAddPowderSound()
    {
        // Feed-scene methods follow the same pattern: play the clip if effects are enabled and its
        // source is idle, otherwise drop the call.
        if (soundEnable && !feedSceneAddPowder_Source.isPlaying)
        {
            feedSceneAddPowder_Source.Play();
        }
    }
    /// <summary>
    /// Drinking milk; a repeat call while it sounds is ignored.
    /// </summary>
    public void FeedSceneDrinkMilkSound()
    {
        if (soundEnable && !feedSceneDrinkMilk_Source.isPlaying)
        {
            feedSceneDrinkMilk_Source.Play();
        }
    }
    /// <summary>
    /// Stomach-full effect, with the same guard.
    /// </summary>
    public void FeedSceneStomachFullSound()
    {
        if (soundEnable && !feedSceneStomachFull_Source.isPlaying)
        {
            feedSceneStomachFull_Source.Play();
        }
    }
    /// <summary>
    /// Pouring water, with the same guard.
    /// </summary>
    public void FeedScenePourWaterSound()
    {
        if (soundEnable && !feedScenePourWater_Source.isPlaying)
        {
            feedScenePourWater_Source.Play();
        }
    }
    /// <summary>
    /// Eating food; it uses a different source from the noodle and lemon effects, so these can
    /// overlap.
    /// </summary>
    public void FeedSceneEatFoodSound()
    {
        if (soundEnable && !feedSceneEatFood_Source.isPlaying)
        {
            feedSceneEatFood_Source.Play();
        }
    }
    /// <summary>
    /// Eating noodles, with the same guard.
    /// </summary>
    public void FeedSceneEatNoodleSound()
    {
        if (soundEnable && !feedSceneEatNoodle_Source.isPlaying)
        {
            feedSceneEatNoodle_Source.Play();
        }
    }

    /// <summary>
    /// Eating lemon, with the same guard.
    /// </summary>
    public void FeedSceneEatLemonSound()
    {
        if (soundEnable && !feedSceneEatLemon_Source.isPlaying)
        {
            feedSceneEatLemon_Source.Play();
        }
    }

    /// <summary>
    /// Moving things, with the same guard.
    /// </summary>
    public void FeedSceneMoveThingsSound()
    {
        if (soundEnable && !feedSceneMoveThings_Source.isPlaying)
        {
            feedSceneMoveThings_Source.Play();
        }
    }

    /// <summary>
    /// Bib-down effect, with the same guard.
    /// </summary>
    public void FeedSceneBibDownSound()
    {
        if (soundEnable && !feedSceneBibDown_Source.isPlaying)
        {
            feedSceneBibDown_Source.Play();
        }
    }

    /// <summary>
    /// Cleaning the mouth, with the same guard.
    /// </summary>
    public void FeedSceneCleanMouthSound()
    {
        if (soundEnable && !feedSceneCleanMouth_Source.isPlaying)
        {
            feedSceneCleanMouth_Source.Play();
        }
    }

    /// <summary>
    /// Face effect, with the same guard.
    /// </summary>
    public void FeedSceneFaceSound()
    {
        if (soundEnable && !feedSceneFace_Source.isPlaying)
        {
            feedSceneFace_Source.Play();
        }
    }

    /// <summary>
    /// Refusing to eat, with the same guard.
    /// </summary>
    public void FeedSceneNoToEatSound()
    {
        if (soundEnable && !feedSceneNoToEat_Source.isPlaying)
        {
            feedSceneNoToEat_Source.Play();
        }
    }

    /// <summary>
    /// Hitting the desk, with the same guard.
    /// </summary>
    public void FeedSceneHitDeskSound()
    {
        if (soundEnable && !feedSceneHitDesk_Source.isPlaying)
        {
            feedSceneHitDesk_Source.Play();
        }
    }
    /// <summary>
    /// Wanting to eat, with the same guard.
    /// </summary>
    public void FeedSceneWantToEatSound()
    {
        if (soundEnable && !feedSceneWantToEat_Source.isPlaying)
        {
            feedSceneWantToEat_Source.Play();
        }
    }
    /// <summary>
    /// Food-to-desk effect, with the same guard.
    /// </summary>
    public void FeedSceneFoodToDeskSound()
    {
        if (soundEnable && !feedSceneFoodToDesk_Source.isPlaying)
        {
            feedSceneFoodToDesk_Source.Play();
        }
    }

    /// <summary>
    /// Shaking the bottle. This source is separate from shakingSound_AudioSource, so the shaking
    /// loop does not affect it.
    /// </summary>
    public void FeedSceneShakeBottleSound()
    {
        if (soundEnable && !feedSceneShakeBottle_Source.isPlaying)
        {
            feedSceneShakeBottle_Source.Play();
        }
    }

    /// <summary>
    /// Shaking milk, with the same guard.
    /// </summary>
    public void FeedSceneShakeMilkSound()
    {
        if (soundEnable && !feedSceneShakeMilk_Source.isPlaying)
        {
            feedSceneShakeMilk_Source.Play();
        }
    }

    /// <summary>
    /// Getting food, with the same guard.
    /// </summary>
    public void FeedSceneGetFoodSound()
    {
        if (soundEnable && !feedSceneGetFood_Source.isPlaying)
        {
            feedSceneGetFood_Source.Play();
        }
    }

    /// <summary>
    /// When soundEnable is true, calls Stop on each feed source in the list below; the order does
    /// not matter, since each Stop is independent.
    /// </summary>
    public void StopFeedSceneSound()
    {
        if (soundEnable)
        {
            feedSceneAddPowder_Source.Stop();
            feedSceneBibDown_Source.Stop();
            feedSceneDrinkMilk_Source.Stop();
            feedSceneStomachFull_Source.Stop();
            feedScenePourWater_Source.Stop();
            feedSceneEatFood_Source.Stop();
            feedSceneEatNoodle_Source.Stop();
            feedSceneEatLemon_Source.Stop();
            feedSceneMoveThings_Source.Stop();
            feedSceneCleanMouth_Source.Stop();
            feedSceneFace_Source.Stop();
            feedSceneHitDesk_Source.Stop();
            feedSceneNoToEat_Source.Stop();
            feedSceneShakeBottle_Source.Stop();
            feedSceneShakeMilk_Source.Stop();
            feedSceneGetFood_Source.Stop();
        }
    }




    //SLEEP SCENE
    public void SleepSceneSound()
    {
        // Plays the bed clip from sleepSceneBed_source. The other sleep methods use the same guard
        // on their own sources.
        if (soundEnable && !sleepSceneBed_source.isPlaying)
        {
            sleepSceneBed_source.Play();
        }
    }
    /// <summary>
    /// Big-eyes effect, with the same guard.
    /// </summary>
    public void SleepSceneBigEyesSound()
    {
        if (soundEnable && !sleepSceneBigEyes_source.isPlaying)
        {
            sleepSceneBigEyes_source.Play();
        }
    }
    /// <summary>
    /// Blink effect, with the same guard.
    /// </summary>
    public void SleepSceneBlinkSound()
    {
        if (soundEnable && !sleepSceneBlink_source.isPlaying)
        {
            sleepSceneBlink_source.Play();
        }
    }
    /// <summary>
    /// Clock effect, with the same guard.
    /// </summary>
    public void SleepSceneClockSound()
    {
        if (soundEnable && !sleepSceneClock_source.isPlaying)
        {
            sleepSceneClock_source.Play();
        }
    }
    /// <summary>
    /// Cold effect, with the same guard.
    /// </summary>
    public void SleepSceneColdSound()
    {
        if (soundEnable && !sleepSceneCold_source.isPlaying)
        {
            sleepSceneCold_source.Play();
        }
    }
    /// <summary>
    /// Dizzy effect, with the same guard.
    /// </summary>
    public void SleepSceneDizzySound()
    {
        if (soundEnable && !sleepSceneDizzy_source.isPlaying)
        {
            sleepSceneDizzy_source.Play();
        }
    }
   
    /// <summary>
    /// Wake-up effect, with the same guard.
    /// </summary>
    public void SleepSceneWakeUpSound()
    {
        if (soundEnable && !sleepSceneWakeUp_source.isPlaying)
        {
            sleepSceneWakeUp_source.Play();
        }
    }
    /// <summary>
    /// Particle effect, with the same guard.
    /// </summary>
    public void SleepSceneParticleSound()
    {
        if (soundEnable && !sleepSceneParticle_source.isPlaying)
        {
            sleepSceneParticle_source.Play();
        }
    }
   
    /// <summary>
    /// Smile effect, with the same guard.
    /// </summary>
    public void SleepSceneSmileSound()
    {
        if (soundEnable && !sleepSceneSmile_source.isPlaying)
        {
            sleepSceneSmile_source.Play();
        }
    }
    /// <summary>
    /// Snore effect; a second call while it sounds does not restart it.
    /// </summary>
    public void SleepSceneSnoreSound()
    {
        if (soundEnable && !sleepSceneSnore_source.isPlaying)
        {
            sleepSceneSnore_source.Play();
        }
    }
    /// <summary>
    /// Stretch effect, with the same guard.
    /// </summary>
    public void SleepSceneStretchSound()
    {
        if (soundEnable && !sleepSceneStretch_source.isPlaying)
        {
            sleepSceneStretch_source.Play();
        }
    }
    /// <summary>
    /// First sway clip; it is separate from the second sway and the slow sway, so all three can
    /// overlap.
    /// </summary>
    public void SleepSceneSwayOneSound()
    {
        if (soundEnable && !sleepSceneSwayOne_source.isPlaying)
        {
            sleepSceneSwayOne_source.Play();
        }
    }
    /// <summary>
    /// Second sway clip, with the same guard.
    /// </summary>
    public void SleepSceneSwayTwoSound()
    {
        if (soundEnable && !sleepSceneSwayTwo_source.isPlaying)
        {
            sleepSceneSwayTwo_source.Play();
        }
    }
    /// <summary>
    /// Slow sway clip, with the same guard.
    /// </summary>
    public void SleepSceneSlowSwaySound()
    {
        if (soundEnable && !sleepSceneSlowSway_source.isPlaying)
        {
            sleepSceneSlowSway_source.Play();
        }
    }

    /// <summary>
    /// Stops all fourteen sleep sources when soundEnable is true; when it is false, they keep
    /// playing.
    /// </summary>
    public void StopSleepSceneSound()
    {
        if (soundEnable)
        {
            sleepSceneBed_source.Stop();
            sleepSceneBigEyes_source.Stop();
            sleepSceneBlink_source.Stop();
            sleepSceneClock_source.Stop();
            sleepSceneCold_source.Stop();
            sleepSceneDizzy_source.Stop();
            sleepSceneWakeUp_source.Stop();
            sleepSceneParticle_source.Stop();
            sleepSceneSmile_source.Stop();
            sleepSceneSnore_source.Stop();
            sleepSceneStretch_source.Stop();
            sleepSceneSwayOne_source.Stop();
            sleepSceneSwayTwo_source.Stop();
            sleepSceneSlowSway_source.Stop();
        }
    }







    /// <summary>
    /// Runs the four scene stops in turn. Each checks soundEnable itself, so with it false this
    /// does nothing. Opening sounds, the button tap, the background track and the shaking clip are
    /// not stopped here.
    /// </summary>
    public void StopAllSound()
    {
        StopFeedSceneSound();
        StopNappySceneSound();
        StopSleepSceneSound();
        StopToySceneSound();
    }









    //OPENING SCENES

    public void OpeningToySceneSound()
    {
        // Opening sounds use the same soundEnable and isPlaying guard as the scene effects.
        if (soundEnable && !openingToyScene_Source.isPlaying)
        {
            openingToyScene_Source.Play();
        }
    }
    /// <summary>
    /// Opening feed scene, with the same guard.
    /// </summary>
    public void OpeningFeedSceneSound()
    {
        if (soundEnable && !openingFeedScene_Source.isPlaying)
        {
            openingFeedScene_Source.Play();
        }
    }
    /// <summary>
    /// Opening sleep scene, with the same guard.
    /// </summary>
    public void OpeningSleepSceneSound()
    {
        if (soundEnable && !openingSleepScene_Source.isPlaying)
        {
            openingSleepScene_Source.Play();
        }
    }
    /// <summary>
    /// Opening nappy scene, with the same guard.
    /// </summary>
    public void OpeningNappySceneSound()
    {
        if (soundEnable && !openingNappyScene_Source.isPlaying)
        {
            openingNappyScene_Source.Play();
        }
    }
    /// <summary>
    /// Opening splash scene, with the same guard.
    /// </summary>
    public void OpeningSplashSceneSound()
    {
        if (soundEnable && !openingSplashScene_Source.isPlaying)
        {
            openingSplashScene_Source.Play();
        }
    }
    /// <summary>
    /// Stops all five opening sources when soundEnable is true; this is the only method that
    /// reaches them.
    /// </summary>
    public void StopOpeningSounds()
    {
        if (soundEnable)
        {
            openingToyScene_Source.Stop();
            openingFeedScene_Source.Stop();
            openingSleepScene_Source.Stop();
            openingNappyScene_Source.Stop();
            openingSplashScene_Source.Stop();
        }
    }



    /// <summary>
    /// Plays the shaking clip unless it is already sounding. This is the check that keeps the loop
    /// from restarting a long clip.
    /// </summary>
    public void ShakingSound()
    {
        if (soundEnable && !shakingSound_AudioSource.isPlaying)
        {
            shakingSound_AudioSource.Play();
        }
    }


    /// <summary>
    /// Waits one second, then calls ShakingSound, and repeats until stopped. The first shake
    /// therefore comes one second after the start. With a 2.5 s clip, the calls at 1 s and 3 s
    /// start it, and the call at 2 s is skipped because the clip is still playing.
    /// </summary>
    public IEnumerator ShakingSoundLoop()
    {
        while(true){
            // The wait comes before the call in each pass, so the loop never retriggers more than
            // once per second.
            yield return new WaitForSeconds(1.0f);
            ShakingSound();
        }
    }



    /// <summary>
    /// Starts the loop by method name, which lets StopShakingSound end it by the same string.
    /// Starting it twice before stopping runs two loops together.
    /// </summary>
    public void StartShakingSound()
    {
        StartCoroutine("ShakingSoundLoop");
    }
    /// <summary>
    /// Ends the loop but does not call Stop on the source, so a shake already playing runs to its
    /// end.
    /// </summary>
    public void StopShakingSound()
    {
        StopCoroutine("ShakingSoundLoop");
    }


}
