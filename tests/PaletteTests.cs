/*
 * Tests the colour side of the game: the pencil box and its shades, sticker buttons, the fill,
 * paint and eraser tool buttons, and ButtonzClick. Objects are built through Make, so each
 * component wakes with its children and fields already in place. Results are read from Image
 * colours, AppController flags, created or destroyed objects and the reloaded level. Small helpers
 * walk child paths to read Image colours and add plain Image children where components expect
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The pencil palette, the stickers and the tool buttons.
public class PaletteTests : Play
{
    /// <summary>
    /// Follows the child indices in order from o, so Of(box, 6, 1) reads the second child of pencil
    /// 6, and returns that object's Image colour.
    /// </summary>
    static Color Of(GameObject o, params int[] path)
    {
        Transform t = o.transform;
        foreach (int i in path) t = t.GetChild(i);
        return t.gameObject.GetComponent<Image>().color;
    }

    /// <summary>
    /// Adds count children named Image0 onward, each with only an Image component.
    /// </summary>
    static void Images(GameObject g, int count)
    {
        for (int i = 0; i < count; i++) Make("Image" + i, s => s.AddComponent<Image>(), parent: g.transform);
    }

    // The pencil box: 50 pencils, each with its mark (child 0) and its image (child 1).
    GameObject PencilBox(GameObject shades)
    {
        // The pencils are made inside the box's set-up, so all 50 exist, each sharing the shades
        // object and with only the last flagged isLast, before the box and its ColorScrool become
        // active.
        return Make("Box", box =>
        {
            ColorScrool parent = box.AddComponent<ColorScrool>();
            parent.isParent = true;
            parent.noOfPencil = 5;
            for (int i = 0; i < 50; i++)
                Make("Pencil" + i, p =>
                {
                    ColorScrool pencil = p.AddComponent<ColorScrool>();
                    pencil.other = shades;
                    pencil.noOfPencil = 5;
                    pencil.isLast = i == 49;
                    Images(p, 2);
                }, parent: box.transform);
        });
    }

    [Fact]
    public void PencilBoxColoursEachFamilyAndPickingAPencilGivesItsColourAndShades()
    {
        // Five shade images receive the picked family's gradient.
        GameObject shades = Make("Shades", g => Images(g, 5));
        GameObject box = PencilBox(shades);
        // Activating the box colours every pencil's image and turns multiColor on; pencil 6
        // reports caseCheck 6.
        Assert.True(AppController.multiColor);
        Assert.Equal(new Color(1, 40 / 255f, 40 / 255f), Of(box, 1, 1));
        Assert.Equal(new Color(170 / 255f, 0, 156 / 255f), Of(box, 6, 1));
        Assert.Equal(6, box.transform.GetChild(6).gameObject.GetComponent<ColorScrool>().caseCheck);

        // isRemover is set first to show that picking a pencil turns it off.
        AppController.isRemover = true;
        ColorScrool six = box.transform.GetChild(6).gameObject.GetComponent<ColorScrool>();
        // Picking pencil 6 copies its image colour to AppController.c, turns multiColor off, shows
        // its mark and hides pencil 5's, and colorPatch fills the shades.
        six.onClickColor();
        six.colorPatch();
        Assert.False(AppController.isRemover);
        Assert.Equal(Of(box, 6, 1), AppController.c);
        Assert.False(AppController.multiColor);
        Assert.True(box.transform.GetChild(6).GetChild(0).gameObject.GetComponent<Image>().enabled);
        Assert.False(box.transform.GetChild(5).GetChild(0).gameObject.GetComponent<Image>().enabled);
        // family 6: r stays 170, g climbs (148 - 0) / 5 / 255 a shade to reach 148
        Assert.Equal(new Color(170 / 255f, 29.6f / 255f, 159 / 255f), Of(shades, 0));
        Assert.Equal(new Color(170 / 255f, 148 / 255f, 171 / 255f), Of(shades, 4));

        // The last pencil switches multiColor back on, and its image then follows AppController.c
        // on the next frame.
        ColorScrool last = box.transform.GetChild(49).gameObject.GetComponent<ColorScrool>();
        last.onClickColor();
        Assert.True(AppController.multiColor);
        AppController.c = Blue;
        Frame();
        Assert.Equal(Blue, Of(box, 49, 1));
    }

    [Fact]
    public void AStickerButtonMakesADraggableStickerThatItsBinThrowsAway()
    {
        Program.MainCamera();
        // The star picture is written to Resources so the button named star, with path
        // Tests/Stickers/, can load it as its sprite.
        AsResource("Tests/Stickers/star", Picture(32, (x, y) => Blue));
        GameObject bin = Make("Bin", g => g.AddComponent<BoxCollider2D>(), new Vector3(0, -5, 0));
        GameObject sticker = Make("Sticker", g => { g.AddComponent<SpriteRenderer>(); g.AddComponent<BoxCollider2D>(); g.AddComponent<SmileDrag>(); }, new Vector3(10, 10, 0));
        GameObject patch = Make("Patch", g => { });
        patch.SetActive(false);
        GameObject panel = Make("Panel", g => { });
        Transform holder = panel.transform;
        // Three nested holders put the button three levels under Panel, the object that Smiles is
        // seen to hide.
        for (int i = 0; i < 3; i++) holder = Make("Holder", g => { }, parent: holder).transform;
        GameObject button = Make("star", g =>
        {
            g.AddComponent<Image>();
            ColorScrool c = g.AddComponent<ColorScrool>();
            c.smil = true;
            c.path = "Tests/Stickers/";
            c.other = sticker;
            c.colorUp = bin;
            c.patchColor = patch;
        }, parent: holder);
        Assert.Equal(Blue, button.GetComponent<Image>().sprite.texture.GetPixel(1, 1));

        // Smiles clones the sticker with the button's sprite, at a point inside the asserted
        // ranges and at z -1, hides the panel and shows the patch.
        button.GetComponent<ColorScrool>().Smiles();
        GameObject made = GameObject.Find("Sticker(Clone)");
        Vector3 at = made.transform.position;
        Assert.InRange(at.x, -2.44f, 2.50f);
        Assert.InRange(at.y, -1.16f, 4.84f);
        Assert.Equal(-1f, at.z);
        Assert.Same(button.GetComponent<Image>().sprite, made.GetComponent<SpriteRenderer>().sprite);
        Assert.False(panel.activeSelf);
        Assert.True(patch.activeSelf);

        // Grabbing 0.1 right of the clone and releasing at x 1 leaves it at 0.9, keeping the grab
        // offset and its z of -1.
        Vector3 grab = at + new Vector3(0.1f, 0.1f, 0);
        Frame(Finger(grab, TouchPhase.Began));
        Frame(Finger(new Vector3(1, 1, 0), TouchPhase.Moved));
        Frame(Finger(new Vector3(1, 1, 0), TouchPhase.Ended));
        Frame();
        Assert.Equal(0.9f, made.transform.position.x, 3);
        Assert.Equal(-1f, made.transform.position.z);
        // Dropping it over the bin at (0, -5) destroys the clone while the original sticker
        // remains.
        Frame(Finger(new Vector3(1, 1, 0), TouchPhase.Began));
        Frame(Finger(new Vector3(0, -5, 0), TouchPhase.Moved));
        Frame(Finger(new Vector3(0, -5, 0), TouchPhase.Ended));
        Assert.True(made == null);
        Assert.NotNull(GameObject.Find("Sticker"));
    }

    [Fact]
    public void ToolButtonsSwitchTheModeAndClickWhenSoundIsOn()
    {
        // One frame with both tool components active sets isReadyToPaint.
        GameObject fill = Make("Fill", g => g.AddComponent<setvariableFloodFill>());
        GameObject paint = Make("Paint", g => g.AddComponent<setvariablePaint>());
        Frame();
        Assert.True(AppController.isReadyToPaint);

        // FloodFill switches to fill mode, clearing the paint and eraser flags, and clicks because
        // isSound is on; paintDrag does the reverse and stays silent while isSound is false.
        AppController.isRemover = true;
        fill.GetComponent<setvariableFloodFill>().FloodFill();
        Assert.True(AppController.isFloodFIll && !AppController.isReadyToPaint && !AppController.isRemover);
        Assert.True(fill.GetComponent<AudioSource>().isPlaying);

        AppController.isSound = false;
        AppController.isRemover = true;
        paint.GetComponent<setvariablePaint>().paintDrag();
        Assert.True(AppController.isReadyToPaint && !AppController.isFloodFIll && !AppController.isRemover);
        Assert.False(paint.GetComponent<AudioSource>().isPlaying);
        AppController.isSound = true;
        paint.GetComponent<setvariablePaint>().paintDrag();
        Assert.True(paint.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void ButtonzClickSetsTheEraserSwapsPanelsScalesAndStartsThePictureOver()
    {
        GameObject colours = Make("Colours", g => { }), stickers = Make("Stickers", g => { }), saveDialog = Make("SaveDialog", g => { });
        stickers.SetActive(false);
        saveDialog.SetActive(false);
        GameObject bar = Make("Bar", g => { });
        GameObject other = Make("Other", g => { }, parent: bar.transform);
        GameObject button = Make("Button", g =>
        {
            g.AddComponent<Image>();
            ButtonzClick b = g.AddComponent<ButtonzClick>();
            b.colorScrool = colours;
            b.smileScrool = stickers;
            b.saveImage = saveDialog;
        }, parent: bar.transform);
        ButtonzClick click = button.GetComponent<ButtonzClick>();
        // After a frame the button has an AudioSource holding the click clip.
        Frame();
        AudioSource source = button.GetComponent<AudioSource>();
        Assert.Equal("click", source.clip.name);

        // Remover sets the eraser with paint ready and fill off; smile and smileFslse swap which
        // panel is shown, and LoadBack opens the save dialog.
        click.Remover();
        Assert.True(AppController.isRemover && !AppController.isFloodFIll && AppController.isReadyToPaint);
        Assert.True(source.isPlaying);
        click.smile();
        Assert.False(colours.activeSelf);
        Assert.True(stickers.activeSelf);
        click.smileFslse();
        Assert.True(colours.activeSelf);
        Assert.False(stickers.activeSelf);
        click.LoadBack();
        Assert.True(saveDialog.activeSelf);

        // ScaleFact resets a sibling's scale to 1 and grows the button to 1.1, which returns to 1
        // within 12 frames.
        other.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        click.ScaleFact();
        Assert.Equal(1f, other.transform.localScale.x);
        Assert.Equal(1.1f, button.transform.localScale.x);
        for (int i = 0; i < 12; i++) Frame();
        Assert.Equal(1f, button.transform.localScale.x);

        // Level 2 builds a page and a Delete button; after a blue tap, delete reloads level 2 and
        // the page centre is white again.
        Host.Levels[2] = () =>
        {
            Program.BuildPage(null);
            Make("Delete", g => g.AddComponent<ButtonzClick>());
        };
        Application.LoadLevel(2);
        Frame();
        AppController.c = Blue;
        Tap(Vector3.zero);
        Assert.Equal(Blue, Program.CentrePixel(GameObject.Find("Page")));
        GameObject.Find("Delete").GetComponent<ButtonzClick>().delete();
        Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(White, Program.CentrePixel(GameObject.Find("Page")));
    }

    [Fact]
    public void ButtonzClickStartPicksAFillMethodAtRandomAndKeepsTheScenesForZero()
    {
        Image.FillMethod[] byDraw = { Image.FillMethod.Radial90, Image.FillMethod.Horizontal, Image.FillMethod.Radial180, Image.FillMethod.Radial360, Image.FillMethod.Radial90, Image.FillMethod.Vertical };
        HashSet<int> draws = new HashSet<int>();
        // Seeds are tried until every draw from 0 to 5 has been seen; reseeding with the same seed
        // before building makes ButtonzClick draw that same k, and byDraw maps it to the expected
        // fill method, with Radial90 at both 0 and 4.
        for (int seed = 0; draws.Count < 6; seed++)
        {
            UnityEngine.Random.InitState(seed);
            int k = UnityEngine.Random.Range(0, 6);
            draws.Add(k);
            UnityEngine.Random.InitState(seed);
            GameObject button = Make("Button", g => { g.AddComponent<Image>().fillMethod = Image.FillMethod.Radial90; g.AddComponent<ButtonzClick>(); });
            Frame();
            Assert.Equal(byDraw[k], button.GetComponent<Image>().fillMethod);
            Object.Destroy(button);
            Frame();
        }
    }
}
