/*
 * Registers a builder for every scene name so Player.Load can build that scene from code. The home
 * and mode-selection scenes are built here, and the mode scenes come from their own builders.
 * Launch registers the builders and loads home. Open then runs the clock briefly before loading
 * the mode scene, so the objects home builds (the GameManager, SoundManager and music) are already
 * running. The home builder fills the SoundManager by reflection, so every clip field holds a clip
 * without listing them one by one.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The home, mode-selection and preloader scenes, built as the game's scenes hold them.</summary>
public static class Scenes
{
    /// <summary>The scene name ModeScreenController's home button loads.</summary>
    public const string Home = "NewBornBabyCare";

    public static void RegisterAll()
    {
        // Registration must come before any Player.Load of that name, which is why Launch calls
        // this first.
        Player.Register(Home, BuildHome);
        Player.Register("ModeSelection", BuildModeSelection);
        // The preloader scene is only a camera and a Preloader component.
        Player.Register("Preloader", () => { Make.Camera(); Make.Obj("Preloader").AddComponent<Preloader>(); });
        Player.Register("Feed", FeedScene.Build);
        Player.Register("Nappy", NappyScene.Build);
        Player.Register("Sleep", SleepScene.Build);
        Player.Register("Toy", ToyScene.Build);
    }

    /// <summary>Registers every scene and starts the game on the home scene.</summary>
    public static void Launch()
    {
        RegisterAll();
        Player.Load(Home);
    }

    /// <summary>Launches, then goes straight to a mode scene with the home scene's keepers alive.</summary>
    public static void Open(string scene)
    {
        Launch();
        // The 0.1 s run lets the home objects start up before the mode scene replaces home.
        Player.Run(0.1f);
        Player.Load(scene);
    }

    public static void BuildHome()
    {
        Make.Camera();
        Make.Obj("GameManager").AddComponent<GameManager>();
        SoundManager sound = Make.Obj("SoundManager").AddComponent<SoundManager>();
        // Every public AudioClip field gets a clip created from its own field name, so clips match
        // the names tests check with Sound.Playing.
        foreach (FieldInfo f in typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, Player.Clip(f.Name));
        // Five background clips are made and the music source starts on the first.
        sound.bgAudio = new AudioClip[5];
        for (int i = 0; i < 5; i++) sound.bgAudio[i] = Player.Clip("bg" + i, 600);
        GameObject music = Make.Obj("BackGroundAudio");
        music.AddComponent<AudioSource>().clip = sound.bgAudio[0];
        music.AddComponent<BackGroundAudioloop>();
        Make.Obj("Admob").AddComponent<Admob>();

        GameObject canvas = Make.UI("Canvas");
        Make.UI("LoadingPage", canvas);
        // The sound and music toggles handed to UIController are images on the splash screen.
        GameObject splash = Make.UI("SplashScreen", canvas);
        UIController ui = canvas.AddComponent<UIController>();
        ui.moreAppsUrl = "https://example.org/more-apps";
        ui.soundOnOff = Make.Image("SoundButton", splash).gameObject;
        ui.musicOnOff = Make.Image("MusicButton", splash).gameObject;
        Make.Frames(ui);
    }

    public static void BuildModeSelection()
    {
        Make.Camera();
        GameObject page = Make.UI("ModeSelectionScreen");
        ModeScreenController mode = page.AddComponent<ModeScreenController>();
        mode.modeSelectionScreen = page;

        GameObject hint = Make.UI("FingerIndication", page);
        FingerIndication finger = hint.AddComponent<FingerIndication>();
        finger.fingerIndication = hint;
        finger.finger = Make.Image("Finger", hint).gameObject;
        finger.indicator = Make.Image("Indicator", hint).gameObject;
        // Three hint positions for the finger, in canvas units.
        finger.pos = new[] { new Vector2(-100, 50), new Vector2(0, -80), new Vector2(120, 10) };
        Make.Frames(finger, 3);

        GameObject baby = Make.UI("Baby", page);
        CharacterSelectionpageAnimation anim = baby.AddComponent<CharacterSelectionpageAnimation>();
        baby.AddComponent<Image>();
        anim.character = baby;
        anim.head = Make.Image("Head", baby).gameObject;
        // The baby's hand gets a fade-out component and is handed to the selection animation along
        // with the finger hint.
        GameObject hand = Make.Image("BabyHand", baby, false).gameObject;
        hand.AddComponent<BabyHandFadeOut>();
        anim.babyHand = hand;
        anim.fingerindicationaccess = finger;
        Make.Frames(anim);

        // Each of the four mode buttons is an image with its own selection animation.
        foreach (string button in new[] { "FeedButton", "NappyButton", "SleepButton", "PlayButton" })
            Make.Image(button, page).gameObject.AddComponent<SelectButtonAnimation>();
    }
}
