// Helpers of the tests: each test is a fresh run of the game on the Unity stand-in, with its own
// device folder; objects are built as a scene holds them, and touches given frame by frame.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string root = Path.Combine(Path.GetTempPath(), "coloring-" + Guid.NewGuid().ToString("N"));
    protected static readonly Color Blue = new Color(51 / 255f, 102 / 255f, 1f);
    protected static readonly Color White = Color.white, Black = Color.black;

    protected Play()
    {
        Environment.SetEnvironmentVariable("UNITY_STANDIN_ROOT", root);
        Host.Reset();
        UnityEngine.Random.InitState(11);
        AppController._isDialog = AppController.isRemover = AppController.isFloodFIll = AppController.isReadyToPaint = false;
        AppController.multiColor = AppController.allow = AppController.isSameColor = AppController.isMagicScene = false;
        AppController.isSound = AppController.isMusic = true;
        AppController.c = new Color();
        AppController.paintColorSelected = 0;
        AppController.saveDesignLoad = null;
        AppController.selectMod = "Mandala coloring book/";
        AppController.spriteToLoad = "design";
        ReUndo.pix.Clear();
        SoundInit.AudioBegin = false;
    }

    public void Dispose()
    {
        if (Directory.Exists(root)) Directory.Delete(root, true);
    }

    /// <summary>An object built inactive, set up, then activated, as a scene loads it.</summary>
    protected static GameObject Make(string name, Action<GameObject> setUp, Vector3 at = default, Transform parent = null)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        if (parent != null) o.transform.SetParent(parent);
        o.transform.localPosition = at;
        setUp(o);
        o.SetActive(true);
        return o;
    }

    protected static void Frame(params Touch[] touches) { Host.Frame(Program.Step, touches); }

    protected static Touch Finger(Vector3 world, TouchPhase phase)
    {
        return new Touch { position = Camera.main.WorldToScreenPoint(world), phase = phase };
    }

    protected static void Tap(Vector3 world) { Program.Tap(world); }

    /// <summary>A picture made here: the colour of each pixel from its column and row.</summary>
    protected static Texture2D Picture(int size, Func<int, int, Color> at)
    {
        Texture2D t = new Texture2D(size, size) { name = "picture" };
        for (int y = 0; y < size; y++)
            for (int x = 0; x < size; x++) t.SetPixel(x, y, at(x, y));
        return t;
    }

    protected static Sprite SpriteOf(Texture2D t) { return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f)); }

    /// <summary>Puts a picture into the Resources folder that the game loads from.</summary>
    protected static void AsResource(string path, Texture2D t)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, t.EncodeToPNG());
    }

    /// <summary>The world point over texture pixel (x, y) of a picture shown at 100 pixels per unit.</summary>
    protected static Vector3 Pixel(GameObject page, Texture2D t, int x, int y)
    {
        return page.transform.position + new Vector3((x - t.width / 2f) / 100f, (y - t.height / 2f) / 100f);
    }

    protected static Texture2D Shown(GameObject o) { return o.GetComponent<SpriteRenderer>().sprite.texture; }

    protected string Snapshot(string name) { return Path.Combine(root, "DCIM", "Snapshots", name); }

    protected static Texture2D Decode(string file) { return Program.Decode(file); }
}
