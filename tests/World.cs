using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one shared world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects as the editor would: names, tags, components, fields.</summary>
public static class Make
{
    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        if (!active) g.SetActive(false);
        return g;
    }

    public static GameObject UI(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.parent = parent.transform;
        if (!active) g.SetActive(false);
        return g;
    }

    public static Image Image(string name, GameObject parent = null, bool active = true)
    {
        return UI(name, parent, active).AddComponent<Image>();
    }

    /// <summary>A sprite object with a box collider of the given size (none when size is 0).</summary>
    public static GameObject Sprite(string name, float x, float y, float size = 1, GameObject parent = null, bool trigger = false, bool active = true)
    {
        GameObject g = Obj(name, x, y, parent, active);
        g.AddComponent<SpriteRenderer>().sprite = Player.Sprite(name);
        if (size > 0)
        {
            BoxCollider2D box = g.AddComponent<BoxCollider2D>();
            box.size = new Vector2(size, size);
            box.isTrigger = trigger;
        }
        return g;
    }

    public static Animation Anim(GameObject g, params string[] clips)
    {
        Animation a = g.AddComponent<Animation>();
        a.playAutomatically = false;
        foreach (string c in clips) a.AddClip(new AnimationClip { length = 0.5f }, c);
        return a;
    }

    public static void Camera()
    {
        GameObject cam = Obj("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
    }

    /// <summary>Blank frames for every public Sprite[] field and a blank sprite for every Sprite field left empty.</summary>
    public static T Frames<T>(T script, int count = 6) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(Sprite[]) && f.GetValue(script) == null) f.SetValue(script, Player.Sprites(f.Name, count));
            if (f.FieldType == typeof(Sprite) && f.GetValue(script) == null) f.SetValue(script, Player.Sprite(f.Name));
            if (f.FieldType == typeof(float) && f.Name.ToLowerInvariant().Contains("delay") && (float)f.GetValue(script) == 0) f.SetValue(script, 0.1f);
        }
        return script;
    }
}

/// <summary>Resets the world before each test.</summary>
public abstract class WorldTest : IDisposable
{
    protected WorldTest()
    {
        Player.Reset();
        GoogleMobileAds.Api.AdRequest.FailureMessage = null;
        UIController.decision = false;
        SoundManager.soundEnable = false;
        SoundManager.musicEnable = false;
    }

    public void Dispose()
    {
        Assert.Empty(Player.Errors);
    }

    protected static void Wait(float seconds) { Player.Run(seconds); }

    /// <summary>
    /// Presses each button of a mode scene's controller on a fresh load of that scene: the scene's
    /// sound stops where the row says so, the mode is stored, the background clip is the row's
    /// (-1: unchanged), and the Preloader leads to the next scene.
    /// </summary>
    protected static void PressModeButtons(string scene, System.Type controller, Action start, string clip, (string click, GameManager.ModeSelection mode, string next, int music, bool stops)[] buttons)
    {
        Scenes.Launch();
        Wait(0.1f);
        foreach (var b in buttons)
        {
            Player.Load(scene);
            // The last button is pressed with no ad object, as when the scene is run on its own.
            if (b.Equals(buttons[buttons.Length - 1])) typeof(Admob).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            AudioClip before = Sound.Music.clip;
            start();
            controller.GetMethod(b.click).Invoke(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().First(m => m.GetType() == controller), null);
            Assert.Equal(b.stops, !Sound.Playing(clip));
            Assert.Same(b.music < 0 ? before : SoundManager.instance.bgAudio[b.music], Sound.Music.clip);
            Assert.Equal(b.mode, GameManager.instance.modeSelection);
            Player.Step(2);
            Assert.Equal("Preloader", Player.Scene);
            Player.Step();
            Assert.Equal(b.next, Player.Scene);
        }
    }
}
