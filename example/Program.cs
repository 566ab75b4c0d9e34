// The start: does Unity's part for one coloring page. It builds the objects that the page's
// scene would hold, taps the page's centre with a colour chosen, then taps the save button,
// and prints what the game's scripts did.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Fixed frame length of 1/60 s. Each Host.Frame call here advances Time.time by this much, so a
/// one-second wait takes about 60 frames.
/// </summary>
public static class Program
{
    public const float Step = 1f / 60f;

    public static GameObject MainCamera()
    {
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        Camera camera = cam.AddComponent<Camera>();
        // Size 6.4 with aspect 0.5625 gives a view 12.8 units high and 7.2 wide. At 100 pixels per
        // unit that matches the 720 by 1280 screen, so getMWidth(1) = 1/100 * 720 / 7.2 = 1: one
        // texture pixel is one screen pixel.
        camera.orthographicSize = 6.4f;
        camera.aspect = 0.5625f;
        return cam;
    }

    /// <summary>The page as its scene holds it; setUp sets newColoring's fields before Awake.</summary>
    public static GameObject Page(Action<newColoring> setUp)
    {
        GameObject page = new GameObject("Page");
        // The object stays inactive while its components are added, so they wake together at
        // SetActive(true), after action, brushTexture and setUp have set newColoring's fields.
        page.SetActive(false);
        page.AddComponent<SpriteRenderer>();
        BoxCollider2D box = page.AddComponent<BoxCollider2D>();
        page.AddComponent<AudioSource>().clip = Resources.Load("Mandala coloring book/click") as AudioClip;
        newColoring coloring = page.AddComponent<newColoring>();
        coloring.action = newColoring.ACTION.APPEAR;
        coloring.brushTexture = RoundBrush(16);
        setUp(coloring);
        page.AddComponent<Coloring>();
        page.AddComponent<TestColor>();
        page.SetActive(true);
        // The renderer was added without a sprite, so the sprite read here is one the page's
        // scripts set while waking. The box takes its pixel size at 100 pixels per unit, e.g. 720
        // by 720 gives 7.2 by 7.2.
        Sprite shown = page.GetComponent<SpriteRenderer>().sprite;
        box.size = new Vector2(shown.rect.width / 100f, shown.rect.height / 100f);
        return page;
    }

    /// <summary>The camera, the AdMob object, the page and its save button.</summary>
    public static (GameObject page, GameObject save) BuildPage(string designPng)
    {
        Host.SetScreen(720, 1280);
        MainCamera();
        new GameObject("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        // With a file, the decoded PNG becomes saveDesignLoad with a centred pivot and
        // updateDesign is true. Without one, saveDesignLoad is left as it was and updateDesign is
        // false.
        if (designPng != null)
        {
            Texture2D design = Decode(designPng);
            AppController.saveDesignLoad = Sprite.Create(design, new Rect(0, 0, design.width, design.height), new Vector2(0.5f, 0.5f));
        }
        GameObject page = Page(coloring => coloring.updateDesign = designPng != null);

        GameObject save = new GameObject("Save");
        save.SetActive(false);
        // Five units below the camera is still inside the 6.4-unit half height, so tapping it hits
        // the screen at x = 0.5 * 720 = 360 and y = (-5/12.8 + 0.5) * 1280 = 140.
        save.transform.position = new Vector3(0, -5, 0);
        save.AddComponent<BoxCollider2D>();
        LoadBack back = save.AddComponent<LoadBack>();
        back.saveImage = true;
        back.image = page;
        save.SetActive(true);
        return (page, save);
    }

    /// <summary>A PNG file as a texture named after the file.</summary>
    public static Texture2D Decode(string file)
    {
        // LoadImage resizes the texture to the PNG's own width and height.
        Texture2D texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
        texture.LoadImage(File.ReadAllBytes(file));
        return texture;
    }

    public static Texture2D RoundBrush(int size)
    {
        Texture2D brush = new Texture2D(size, size);
        for (int y = 0; y < size; y++)
            for (int x = 0; x < size; x++)
            {
                // Distances run from the square's middle to each pixel's centre. With size 16,
                // pixel (0,0) sits at (-7.5,-7.5), about 10.6 out, beyond radius 8 and
                // transparent; pixel (8,8) sits at (0.5,0.5) and is opaque white.
                float dx = x - size / 2f + 0.5f, dy = y - size / 2f + 0.5f;
                brush.SetPixel(x, y, new Color(1, 1, 1, dx * dx + dy * dy <= size * size / 4f ? 1 : 0));
            }
        return brush;
    }

    /// <summary>A touch that lands and lifts at a world point, a frame each.</summary>
    public static void Tap(Vector3 world)
    {
        // The Vector2 drops z; only the screen x and y go into the touch.
        Vector2 screen = Camera.main.WorldToScreenPoint(world);
        // The touch begins in one frame and ends in the next, and then a frame with no touch
        // follows, so touchCount is back to 0 before any later tap.
        Host.Frame(Step, new Touch { position = screen, phase = TouchPhase.Began });
        Host.Frame(Step, new Touch { position = screen, phase = TouchPhase.Ended });
        Host.Frame(Step);
    }

    public static Color CentrePixel(GameObject page)
    {
        Texture2D shown = page.GetComponent<newColoring>().maskedSpriteTexture;
        // Integer halves: a 720 by 720 texture gives pixel (360, 360).
        return shown.GetPixel(shown.width / 2, shown.height / 2);
    }

    public static void Main(string[] args)
    {
        Host.Reset();
        var (page, save) = BuildPage(args.Length > 0 ? args[0] : null);
        // One empty frame first, so every script has run Start before the colour is set and the
        // first tap arrives.
        Host.Frame(Step);
        // The shared colour, (51, 153, 255) out of 255, fully opaque.
        AppController.c = new Color(51 / 255f, 153 / 255f, 1f, 1f);
        Console.WriteLine("colour chosen: " + AppController.c);
        Console.WriteLine("centre pixel before: " + CentrePixel(page));
        Tap(page.transform.position);
        Console.WriteLine("centre pixel after:  " + CentrePixel(page));
        TestColor saver = page.GetComponent<TestColor>();
        Tap(save.transform.position);
        // path is read only after the save tap, which is what sets it. Decode throws if no file
        // exists there.
        string file = saver.path;
        Texture2D saved = Decode(file);
        Console.WriteLine("saved: " + Path.GetFullPath(file) + " (" + saved.width + "x" + saved.height + ", centre " + saved.GetPixel(saved.width / 2, saved.height / 2) + ")");
        Console.WriteLine("level loaded: " + Application.loadedLevel);
    }
}
