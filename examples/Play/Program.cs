// Plays the engine's part: builds the home and mode-selection scenes as the game's scenes hold
// them, runs frames and calls the handlers the home screen's buttons call.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main's order matters. Both scene builders are registered before Player.Load asks for the home
/// scene, and UIController.instance is read only after Player.Run has advanced frames.
/// </summary>
static class Program
{
    // The example never leaves for the home scene again, so its name here is free.
    const string Home = "Home";

    /// <summary>
    /// Every node is created with a RectTransform, which the stub's GameObject constructor attaches
    /// in place of a plain Transform. Setting parent keeps the world position, which is the origin
    /// for a new node.
    /// </summary>
    static GameObject Node(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.parent = parent.transform;
        return g;
    }

    static void BuildHome()
    {
        GameObject camera = new GameObject("Main Camera");
        // Camera.main returns only a camera with this tag.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        new GameObject("GameManager").AddComponent<GameManager>();
        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Reflection fills every public AudioClip field with a clip named after that field, so a
        // new clip field needs no change here.
        foreach (FieldInfo f in typeof(SoundManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(sound, Player.Clip(f.Name));
        // bgAudio is an AudioClip array, so the loop above skips it; it is set here instead, and
        // its first entry becomes the music source's starting clip.
        sound.bgAudio = new[] { Player.Clip("Menu", 60), Player.Clip("Modes", 60) };
        GameObject music = new GameObject("BackGroundAudio");
        music.AddComponent<AudioSource>().clip = sound.bgAudio[0];
        music.AddComponent<BackGroundAudioloop>();
        new GameObject("Admob").AddComponent<Admob>();

        GameObject canvas = Node("Canvas");
        Node("LoadingPage", canvas);
        GameObject splash = Node("SplashScreen", canvas);
        UIController ui = canvas.AddComponent<UIController>();
        ui.moreAppsUrl = "https://example.org/more-apps";
        // The toggle buttons sit under SplashScreen and each gets an Image, because Main later
        // reads that Image's sprite name to show which icon the click set.
        ui.soundOnOff = Node("SoundButton", splash);
        ui.soundOnOff.AddComponent<Image>();
        ui.musicOnOff = Node("MusicButton", splash);
        ui.musicOnOff.AddComponent<Image>();
        ui.SoundOn = Player.Sprite("SoundOn");
        ui.SoundOff = Player.Sprite("SoundOff");
        ui.Musicon = Player.Sprite("MusicOn");
        ui.MusicOff = Player.Sprite("MusicOff");
    }

    static void Main()
    {
        Player.Register(Home, BuildHome);
        Player.Register("ModeSelection", () => Node("ModeSelectionScreen").AddComponent<ModeScreenController>());
        Player.Load(Home);
        Player.Run(3f);
        UIController ui = UIController.instance;
        System.Console.WriteLine("Visible page: " + ui.GetCurrentVisiblePage());

        ui.SoundOnOffClick();
        System.Console.WriteLine("Sound effects: " + (SoundManager.soundEnable ? "on" : "off") + ", button shows " + ui.soundOnOff.GetComponent<Image>().sprite.name);
        // Music is toggled twice, so the two prints show the toggle and its return to the first
        // state.
        ui.MusicOnOffClick();
        System.Console.WriteLine("Music: " + (BackGroundAudioloop.Instance.bgAudio.isPlaying ? "playing" : "paused") + ", button shows " + ui.musicOnOff.GetComponent<Image>().sprite.name);
        ui.MusicOnOffClick();
        System.Console.WriteLine("Music: " + (BackGroundAudioloop.Instance.bgAudio.isPlaying ? "playing" : "paused") + ", button shows " + ui.musicOnOff.GetComponent<Image>().sprite.name);

        ui.Play_Button_Click();
        // One Step follows the click so that a scene load it asks for takes effect before the
        // active scene is read; the stub's Application.LoadLevel only records the name as pending.
        Player.Step();
        System.Console.WriteLine("Loaded scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
            + ", background clip " + BackGroundAudioloop.Instance.bgAudio.clip.name);
    }
}
