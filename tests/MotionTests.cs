/*
 * Exercises touch-driven motion frame by frame: dragging and pinching a picture, panning the
 * camera, the slider handle, the swiped spinner, particle helpers, screenshots and sharing. Each
 * test builds objects with Make, feeds touches through Frame, and reads back transforms, texts,
 * written files and the Host log. Touches are given as world points that the main camera turns
 * into screen points. Several tests set AppController._isDialog to show that an open dialog blocks
 * the same input.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Pan, zoom, slider, spinner, particles, screenshots and sharing.
public class MotionTests : Play
{
    /// <summary>
    /// Finger converts world points through Camera.main, so the main camera has to exist before any
    /// touch is made.
    /// </summary>
    public MotionTests() { Program.MainCamera(); }

    /// <summary>
    /// Pinch frames keep each finger at its starting world point and carry the motion only in
    /// deltaPosition, so the scale changes the tests see can only come from the deltas.
    /// </summary>
    static Touch Moving(Vector3 world, Vector2 delta)
    {
        Touch t = Finger(world, TouchPhase.Moved);
        t.deltaPosition = delta;
        return t;
    }

    [Fact]
    public void OneFingerDragsThePictureAndTwoPinchIt()
    {
        // A 2-by-2 collider at the origin makes the picture grabbable, and MAXSCALE caps how far
        // the pinch below can enlarge it.
        GameObject picture = Make("Picture", g => { g.AddComponent<BoxCollider2D>().size = new Vector2(2, 2); Tester t = g.AddComponent<Tester>(); t.MAXSCALE = 1.2f; });
        Frame();
        // Grabbing at (0.5, 0.5) and moving to (3, 2) leaves the picture at (2.5, 1.5): it keeps
        // the grab offset instead of jumping its centre to the finger.
        Frame(Finger(new Vector3(0.5f, 0.5f), TouchPhase.Began));
        Frame(Finger(new Vector3(3, 2), TouchPhase.Moved));
        Assert.Equal(2.5f, picture.transform.position.x, 3);
        Assert.Equal(1.5f, picture.transform.position.y, 3);
        // A move far outside is capped, leaving the picture at (4.99, -6.67) instead of following
        // the finger.
        Frame(Finger(new Vector3(30, -30), TouchPhase.Moved));
        Assert.Equal(new Vector3(4.99f, -6.67f), picture.transform.position);
        Frame(Finger(new Vector3(30, -30), TouchPhase.Ended));
        // A fresh grab at (4.5, -6.5) is 0.49 left of the picture's x, so ending at x 0.01 puts
        // the picture at 0.5.
        Frame(Finger(new Vector3(4.5f, -6.5f), TouchPhase.Began));
        Frame(Finger(new Vector3(0.01f, 0.2f), TouchPhase.Moved));
        Frame(Finger(new Vector3(0.01f, 0.2f), TouchPhase.Ended));
        Assert.Equal(0.5f, picture.transform.position.x, 3);

        // Both fingers start on the picture; each of the four frames spreads them 10 pixels
        // further apart, and the scale stops at MAXSCALE 1.2 instead of growing further.
        Vector3 a = new Vector3(0.2f, 0), b = new Vector3(0.8f, 0);
        Frame(Finger(a, TouchPhase.Began), Finger(b, TouchPhase.Began));
        for (int i = 0; i < 4; i++) Frame(Moving(a, new Vector2(-5, 0)), Moving(b, new Vector2(5, 0)));
        Assert.Equal(1.2f, picture.transform.localScale.x, 4);
        // One frame pinching inward by the same deltas brings the scale down to 1.12.
        Frame(Moving(a, new Vector2(5, 0)), Moving(b, new Vector2(-5, 0)));
        Assert.Equal(1.12f, picture.transform.localScale.x, 4);
        Assert.Equal(0.25f, picture.transform.position.x, 3); // drawn halfway back, by the midpoint's x of 0.5

        // Once one finger ends, the remaining finger neither pinches nor drags, and a Moved touch
        // at (2, 2) with no Began is ignored, so scale and position hold.
        Frame(Moving(a, new Vector2(5, 0)), Finger(b, TouchPhase.Ended));
        Frame(Moving(a, new Vector2(5, 0)));
        Frame(Finger(new Vector3(2, 2), TouchPhase.Moved));
        Assert.Equal(1.12f, picture.transform.localScale.x, 4);
        Assert.Equal(0.25f, picture.transform.position.x, 3);
    }

    [Fact]
    public void TheCameraPansByTheFingersShareOfTheScreenWithinItsLimits()
    {
        // Limits of ±2.5 on x and panSpeed 10 set how far a swipe can carry the camera.
        MoveCameraVerticle pan = Camera.main.gameObject.AddComponent<MoveCameraVerticle>();
        pan.panSpeed = 10;
        pan.left = -2.5f;
        pan.right = 2.5f;
        // A 72-pixel move is a tenth of the 720-pixel width the screenshots show; times panSpeed
        // 10 that moves the camera one unit opposite to the finger, to x -1.
        Touch down = new Touch { position = new Vector2(360, 640), phase = TouchPhase.Began };
        Touch along = new Touch { position = new Vector2(432, 640), phase = TouchPhase.Moved };
        Frame(down);
        Frame(along);
        Assert.Equal(-1f, Camera.main.transform.position.x, 3);
        // Two more moves would reach -3, but the left limit holds the camera at -2.5.
        Frame(along);
        Frame(along);
        Assert.Equal(-2.5f, Camera.main.transform.position.x, 3);
        // The empty frame lifts the finger, so the next Began starts a new pan.
        Frame();

        // With a dialog open the same swipe leaves the camera at the origin.
        AppController._isDialog = true;
        Camera.main.transform.position = Vector3.zero;
        Frame(down);
        Frame(along);
        Assert.Equal(0f, Camera.main.transform.position.x);
    }

    [Fact]
    public void TheSliderClicksGrowsFollowsTheFingerAndMovesTheOtherObjectTheOtherWay()
    {
        GameObject other = Make("Other", g => { }, new Vector3(1.09f, 0));
        GameObject handle = Make("Handle", g => { g.AddComponent<BoxCollider2D>(); DragSelection d = g.AddComponent<DragSelection>(); d.x = 1.5f; d.y = 1.5f; d.OtherObject = other; });
        DragSelection slider = handle.GetComponent<DragSelection>();
        // The slider's test value is derived at start from the other object's x: 2 × 1.09 / 5.45.
        Assert.Equal(2 * 1.09f / 5.45f, slider.test, 4);

        // While a dialog is open, touching the handle leaves its scale at 1.
        AppController._isDialog = true;
        Frame(Finger(new Vector3(0.2f, 0), TouchPhase.Began));
        Assert.Equal(1f, handle.transform.localScale.x);
        Frame();
        AppController._isDialog = false;

        // Without the dialog the same touch enlarges the handle to 1.5 and plays the click sound,
        // seen in the Host log.
        Frame(Finger(new Vector3(0.2f, 0), TouchPhase.Began));
        Assert.Equal(1.5f, handle.transform.localScale.x);
        Assert.Contains("AudioSource plays click on ClickSound", Host.Log);
        // The grab was 0.2 right of the handle, so a finger at x 1.2 puts it at 1 whatever the
        // finger's y, and the other object moves the opposite way, to -test.
        Frame(Finger(new Vector3(1.2f, 3), TouchPhase.Moved));
        Assert.Equal(1f, handle.transform.position.x, 3);
        Assert.Equal(-slider.test, other.transform.position.x, 3);
        // A finger at x 9 is capped, leaving the handle at 2.7.
        Frame(Finger(new Vector3(9, 3), TouchPhase.Moved));
        Assert.Equal(2.7f, handle.transform.position.x, 3);
        // Lifting the finger shrinks the handle back to 1.
        Frame(Finger(new Vector3(9, 3), TouchPhase.Ended));
        Assert.Equal(1f, handle.transform.localScale.x);
    }

    [Fact]
    public void ASwipeSpinsTheCircleThatSlowsToAStopAndCountsItsTurns()
    {
        // Rotation on Top puts saveDesignLoad on the Design renderer, checked before any spin.
        AppController.saveDesignLoad = SpriteOf(Picture(4, (x, y) => Blue));
        GameObject hand = new GameObject("Hand");
        GameObject circle = Make("Circle", g => { });
        Make("Arm", g => { g.tag = "me"; g.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f); }, new Vector3(2, 0), circle.transform);
        GameObject design = Make("Design", g => g.AddComponent<SpriteRenderer>());
        Text speed = new GameObject("Speed").AddComponent<Text>(), turns = new GameObject("Turns").AddComponent<Text>();
        // Top's trigger collider sits at (0, 2), on the circle the Arm traces at radius 2, and its
        // Rotation gets the Turns text that the test reads as the count.
        Make("Top", g => { g.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f); g.GetComponent<BoxCollider2D>().isTrigger = true; Rotation r = g.AddComponent<Rotation>(); r.other = design; r.totalCircle = turns; }, new Vector3(0, 2));
        Assert.Same(AppController.saveDesignLoad, design.GetComponent<SpriteRenderer>().sprite);
        GameObject spinner = Make("Spinner", g => { DrageHandler d = g.AddComponent<DrageHandler>(); d.circle = circle; d.hand = hand; d.totalCircle = speed; });

        // A 500-pixel swipe to the right hides the hand as soon as the drag ends.
        Host.SendDrag(spinner, new Vector2(200, 640), TouchPhase.Began);
        Host.SendDrag(spinner, new Vector2(700, 640), TouchPhase.Moved);
        Host.SendDrag(spinner, new Vector2(700, 640), TouchPhase.Ended);
        Assert.False(hand.activeSelf);
        Frame();
        Assert.Equal("Speed : 7km/h", speed.text); // 2 × 3.4 units of end x, less 0.08
        // The Arm's height over its radius 2, read as an angle in degrees, matches 6.72 after the
        // first frame once rounded to a whole number.
        Assert.Equal(6.72f, circle.transform.GetChild(0).position.y / 2 * 180 / 3.14159f, 0);
        // After 100 frames the spin has decayed: one more frame leaves the Arm where it was, and
        // one full turn has been counted.
        for (int i = 0; i < 100; i++) Frame();
        Vector3 stopped = circle.transform.GetChild(0).position;
        Frame();
        Assert.Equal(stopped, circle.transform.GetChild(0).position);
        Assert.Equal("Total Circle : 1", turns.text);

        // Swiping back 680 pixels to the left reports the same speed of 7, and the second spin
        // adds another turn.
        Host.SendDrag(spinner, new Vector2(700, 640), TouchPhase.Began);
        Host.SendDrag(spinner, new Vector2(20, 640), TouchPhase.Moved);
        Host.SendDrag(spinner, new Vector2(20, 640), TouchPhase.Ended);
        Frame();
        Assert.Equal("Speed : 7km/h", speed.text);
        for (int i = 0; i < 100; i++) Frame();
        Assert.Equal("Total Circle : 2", turns.text);

        // A shorter 240-pixel swipe to the left reports 2; each of the next three frames checks
        // the sign of the cross product of the Arm's positions before and after it.
        Host.SendDrag(spinner, new Vector2(700, 640), TouchPhase.Began);
        Host.SendDrag(spinner, new Vector2(460, 640), TouchPhase.Moved);
        Host.SendDrag(spinner, new Vector2(460, 640), TouchPhase.Ended);
        for (int i = 0; i < 3; i++)
        {
            Vector3 from = circle.transform.GetChild(0).position;
            Frame();
            Vector3 to = circle.transform.GetChild(0).position;
            Assert.True(from.x * to.y - from.y * to.x < 0); // clockwise
        }
        Assert.Equal("Speed : 2km/h", speed.text);
    }

    [Fact]
    public void ParticlesHidePlaceOrSoundAndTakeTheirSortingLayers()
    {
        // ParicalActive keeps the burst active through 20 frames and has hidden it by frame 30;
        // reactivating it restarts the same wait.
        GameObject burst = Make("Burst", g => g.AddComponent<ParicalActive>());
        for (int i = 0; i < 20; i++) Frame();
        Assert.True(burst.activeSelf);
        for (int i = 0; i < 10; i++) Frame();
        Assert.False(burst.activeSelf);
        burst.SetActive(true);
        for (int i = 0; i < 20; i++) Frame();
        Assert.True(burst.activeSelf);

        // particalPlacement moves an object put at (50, 50) into the asserted box; with
        // notPlacement it stays at 50 and plays its AudioSource, and with santa also set it plays
        // nothing.
        GameObject placed = Make("Placed", g => g.AddComponent<particalPlacement>(), new Vector3(50, 50));
        Assert.InRange(placed.transform.position.x, -3.61f, 3.57f);
        Assert.InRange(placed.transform.position.y, -2.98f, 5.52f);
        AudioClip clip = Resources.Load("Mandala coloring book/click") as AudioClip;
        GameObject sounding = Make("Sounding", g => { g.AddComponent<AudioSource>().clip = clip; g.AddComponent<particalPlacement>().notPlacement = true; }, new Vector3(50, 50));
        Assert.True(sounding.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(50f, sounding.transform.position.x);
        GameObject santa = Make("Santa", g => { g.AddComponent<AudioSource>().clip = clip; particalPlacement p = g.AddComponent<particalPlacement>(); p.notPlacement = p.santa = true; });
        Assert.False(santa.GetComponent<AudioSource>().isPlaying);

        // ParticleSortingLayer puts its renderer on layer fg with order 8, while the two Set
        // components copy their own layer name and order onto their renderers; all are read after
        // one frame.
        GameObject fg = Make("Fg", g => { g.AddComponent<ParticleSystem>(); g.AddComponent<Renderer>(); g.AddComponent<ParticleSortingLayer>(); });
        GameObject set = Make("Set", g => { g.AddComponent<ParticleSystem>(); g.AddComponent<Renderer>(); SetParticleSortingLayer s = g.AddComponent<SetParticleSortingLayer>(); s.sortingLayerName = "bg"; s.sortOrder = 3; });
        GameObject emitter = Make("Emitter", g => { g.AddComponent<ParticleEmitter>(); g.AddComponent<Renderer>(); SetparticleEmitter s = g.AddComponent<SetparticleEmitter>(); s.sortingLayerName = "mid"; s.sortOrder = 5; });
        Frame();
        Assert.Equal(("fg", 8), (fg.GetComponent<Renderer>().sortingLayerName, fg.GetComponent<Renderer>().sortingOrder));
        Assert.Equal(("bg", 3), (set.GetComponent<Renderer>().sortingLayerName, set.GetComponent<Renderer>().sortingOrder));
        Assert.Equal(("mid", 5), (emitter.GetComponent<Renderer>().sortingLayerName, emitter.GetComponent<Renderer>().sortingOrder));
    }

    /// <summary>
    /// Builds a DownloadImage holding the given controls object and icon Image, the items a
    /// screenshot hides while it is taken.
    /// </summary>
    GameObject Downloader(GameObject controls, Image icon)
    {
        return Make("Download", g => { DownloadImage d = g.AddComponent<DownloadImage>(); d.HideShow = new[] { controls }; d.sp = new[] { icon }; });
    }

    [Fact]
    public void AScreenshotGoesToTheGalleryUnderTheNextNumberWithTheControlsHidden()
    {
        GameObject controls = new GameObject("Controls");
        Image icon = new GameObject("Icon").AddComponent<Image>();
        GameObject download = Downloader(controls, icon);
        // The first frame creates the gallery folder under the device root, before any capture.
        Frame();
        string folder = Path.Combine(root, "DCIM", "Coloring Book - Fidget Spinner");
        Assert.True(Directory.Exists(folder));
        // Starting a capture hides the controls and the icon at once; the next frame writes a
        // 720-pixel-wide PNG numbered 0.
        download.GetComponent<DownloadImage>().downloadImage();
        Assert.False(controls.activeSelf || icon.enabled);
        Frame();
        Assert.Equal(720, Decode(Path.Combine(folder, "Coloring Book - Fidget Spinner0.png")).width);
        // The controls stay hidden through 119 frames after the capture and come back, with the
        // icon, on the 120th; the gallery refresh is logged with the file's path.
        for (int i = 0; i < 118; i++) Frame();
        Assert.False(controls.activeSelf);
        Frame();
        Assert.True(controls.activeSelf && icon.enabled);
        Assert.Contains(Host.Log, line => line.Contains("GalleryUpdate.CallStatic GalleryRefresh") && line.EndsWith("Coloring Book - Fidget Spinner0.png)"));

        // The screenshot counter survives Host.Reset and the rebuilt camera, so ScreenCaptureCal
        // writes file number 1 and the stored ScreenShot count becomes 2.
        Host.Reset();
        Program.MainCamera();
        download = Downloader(controls, icon);
        Frame();
        download.GetComponent<DownloadImage>().ScreenCaptureCal();
        Frame();
        Assert.True(File.Exists(Path.Combine(folder, "Coloring Book - Fidget Spinner1.png")));
        Assert.Equal(2, PlayerPrefs.GetInt("ScreenShot"));
    }

    [Fact]
    public void ShareSendsTheScreenWithTheStoreLinkOnceAtATime()
    {
        GameObject buttons = new GameObject("Buttons");
        SpriteRenderer sprite = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        MainShare share = Make("Share", g => { MainShare s = g.AddComponent<MainShare>(); s.gm = new[] { buttons }; s.otherButtons = new[] { sprite }; s.otherButtons1 = new Image[0]; }).GetComponent<MainShare>();
        // A second Clicked before any frame starts no second share: only one startActivity is
        // logged.
        share.Clicked();
        share.Clicked();
        Assert.False(buttons.activeSelf || sprite.enabled);
        // The frame restores the hidden buttons and sprite and leaves exactly one 720-pixel-wide
        // PNG in persistentDataPath; the share intent carries the store page text and the file's
        // URI.
        Frame();
        Assert.True(buttons.activeSelf && sprite.enabled);
        string[] files = Directory.GetFiles(Application.persistentDataPath, "*.png");
        Assert.Single(files);
        Assert.Equal(720, Decode(files[0]).width);
        Assert.Contains(Host.Log, line => line.Contains("putExtra(EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.paintapp)"));
        Assert.Contains(Host.Log, line => line.Contains("parse(file://" + files[0] + ")"));
        Assert.Single(Host.Log.FindAll(line => line.Contains("startActivity")));
        // After that frame a new click shares again, logging a second startActivity.
        share.Clicked();
        Frame();
        Assert.Equal(2, Host.Log.FindAll(line => line.Contains("startActivity")).Count);
    }
}
