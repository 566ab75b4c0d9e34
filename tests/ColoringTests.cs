using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tap-fill page, saved pictures, the magic page and the brush sprite.
public class ColoringTests : Play
{
    /// <summary>
    /// Pixels are checked by exact Color equality, whose tolerance of 1e-10 on the squared
    /// difference is far below one 8-bit step, (1/255)² ≈ 1.5e-5, so near-white never passes for
    /// White.
    /// </summary>
    static readonly Color Red = new Color(1, 0, 0, 1), Green = new Color(0, 1, 0, 1);

    // White with a black line at column 32; a pure red block at 0..9 (the no-fill mask).
    static Texture2D Design()
    {
        // The column test comes first, so column 32 is black on every row. For example, (5, 5) is
        // red, (32, 5) black and (48, 40) white, and the red block holds 10 × 10 = 100 pixels.
        return Picture(64, (x, y) => x == 32 ? Black : x < 10 && y < 10 ? Red : White);
    }

    /// <summary>
    /// The page built by Program.Page is expected to load the design just stored, because selectMod
    /// and spriteToLoad together spell "Tests/page".
    /// </summary>
    static GameObject PageFromResources(Texture2D design)
    {
        Program.MainCamera();
        new GameObject("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        AsResource("Tests/page", design);
        AppController.selectMod = "Tests/";
        AppController.spriteToLoad = "page";
        return Program.Page(coloring => { });
    }

    [Fact]
    public void PageSetUpCopiesTheDesignAndMasksPureRed()
    {
        Texture2D design = Design();
        GameObject page = PageFromResources(design);
        newColoring coloring = page.GetComponent<newColoring>();
        // The page shows its own masked copy, and the mask list records each red pixel by the
        // index y × 64 + x, so (5, 5) appears as 325 and shows with alpha 0, while the black line
        // stays.
        Assert.Same(coloring.maskedSpriteTexture, Shown(page));
        Assert.Equal(10 * 10, newColoring.pixList.Count);
        Assert.Contains(5 * 64 + 5, newColoring.pixList.Cast<int>());
        Assert.Equal(0f, Shown(page).GetPixel(5, 5).a);
        Assert.Equal(Black, Shown(page).GetPixel(32, 5));

        // Loading a saved picture with updateDesign set builds no mask: the list comes back empty
        // and the red block shows as it is.
        AppController.saveDesignLoad = SpriteOf(design);
        GameObject saved = Program.Page(c => c.updateDesign = true);
        Assert.Empty(newColoring.pixList);
        Assert.Equal(Red, Shown(saved).GetPixel(5, 5));

        Texture2D own = Picture(32, (x, y) => Green);
        // A blank page works on a copy of its renderer's sprite texture, not on that texture
        // itself, and the copy keeps the pixels unchanged.
        GameObject blank = Program.Page(c => { c.blankPage = true; c.GetComponent<SpriteRenderer>().sprite = SpriteOf(own); });
        Assert.NotSame(own, Shown(blank));
        Assert.Equal(Green, Shown(blank).GetPixel(3, 3));
    }

    [Fact]
    public void TapFillsTheRegionUpToBlackLinesAndATapOfTheSameColourClearsIt()
    {
        Texture2D design = Design();
        GameObject page = PageFromResources(design);
        Frame();
        AppController.c = Blue;
        // A tap to the right of column 32 fills that whole side, reaching the corner (63, 0). The
        // line and the white side to its left stay as they were, and a click sound is played.
        Tap(Pixel(page, design, 48, 40));
        Assert.True(AppController.allow);
        Assert.Equal(Blue, Shown(page).GetPixel(63, 0));
        Assert.Equal(Black, Shown(page).GetPixel(32, 40));
        Assert.Equal(White, Shown(page).GetPixel(31, 40));
        Assert.Contains(Host.Log, line => line.StartsWith("AudioSource plays click"));

        // A second tap with the same colour clears the region to Blue with alpha 0, not back to
        // white.
        Tap(Pixel(page, design, 48, 40));
        Assert.Equal(new Color(Blue.r, Blue.g, Blue.b, 0), Shown(page).GetPixel(63, 0));
        Assert.Equal(White, Shown(page).GetPixel(31, 40));
    }

    [Fact]
    public void TapFillsNothingOnTheMaskWithADialogOpenOrOutOfFillMode()
    {
        Texture2D design = Design();
        GameObject page = PageFromResources(design);
        Frame();
        AppController.c = Blue;
        Tap(Pixel(page, design, 30, 30)); // PaintIt reads the brush square from (30/2 - 8, 30/2 - 8), in the mask
        Assert.False(AppController.allow);
        Assert.Equal(White, Shown(page).GetPixel(30, 30));
        // A mask at 10..19: the brush square from (6, 6) starts clear but holds the mask
        Texture2D inner = Picture(64, (x, y) => x == 32 ? Black : x >= 10 && x < 20 && y >= 10 && y < 20 ? Red : White);
        GameObject other = Program.Page(c => { c.blankPage = true; c.GetComponent<SpriteRenderer>().sprite = SpriteOf(inner); });
        Tap(Pixel(other, inner, 28, 28));
        Assert.Equal(White, Shown(other).GetPixel(28, 28));

        AppController._isDialog = true;
        // Neither tap may fill: the first comes while a dialog is open, the second outside fill
        // mode. A fill by either would leave (48, 40) Blue, or Blue with alpha 0 if the second
        // cleared it, so the one check at the end covers both.
        Tap(Pixel(page, design, 48, 40));
        AppController._isDialog = false;
        AppController.isFloodFIll = false;
        Tap(Pixel(page, design, 48, 40));
        Assert.Equal(White, Shown(page).GetPixel(48, 40));
    }

    [Fact]
    public void ResetPutsBackThePageAndHidesItsDialog()
    {
        Texture2D design = Design();
        GameObject page = PageFromResources(design);
        // ResetValue is expected to put back the unfilled page, keep the mask clear and hide this
        // object, and Undo hides the object as well.
        GameObject load = new GameObject("load");
        page.GetComponent<Coloring>().load = load;
        Frame();
        AppController.c = Blue;
        Tap(Pixel(page, design, 48, 40));
        page.GetComponent<Coloring>().ResetValue();
        Assert.Equal(White, Shown(page).GetPixel(48, 40));
        Assert.Equal(0f, Shown(page).GetPixel(5, 5).a);
        Assert.False(load.activeSelf);
        load.SetActive(true);
        page.GetComponent<Coloring>().Undo();
        Assert.False(load.activeSelf);
    }

    [Fact]
    public void FirstTimeClearsAllButBlackAndFirstTimeUpdateFillsTheBackground()
    {
        // A black box at 20..40 inside a white picture.
        Texture2D design = Picture(64, (x, y) => (x == 20 || x == 40) && y >= 20 && y <= 40 || (y == 20 || y == 40) && x >= 20 && x <= 40 ? Black : White);
        GameObject page = PageFromResources(design);
        newColoring coloring = page.GetComponent<newColoring>();
        // FirstTime turns every pixel that is not black into near-white, 254/255 with alpha 0, and
        // keeps the black outline.
        coloring.FirstTime();
        Color nearWhite = new Color(254 / 255f, 254 / 255f, 254 / 255f, 0);
        Assert.Equal(nearWhite, coloring.maskedSpriteTexture.GetPixel(5, 5));
        Assert.Equal(Black, coloring.maskedSpriteTexture.GetPixel(20, 30));

        // FirstTimeUpdate gives the area outside the box the background colour (247, 248,
        // 250)/255, still with alpha 0, while the inside stays near-white because the outline
        // bounds it.
        coloring.FirstTimeUpdate();
        Assert.Equal(new Color(247 / 255f, 248 / 255f, 250 / 255f, 0), Shown(page).GetPixel(5, 60));
        Assert.Equal(nearWhite, Shown(page).GetPixel(30, 30));
        Assert.Same(coloring.maskedSpriteTexture, Shown(page));
    }

    GameObject SaveButton(GameObject image, bool magicSave)
    {
        // The BoxCollider2D lets a tap at the button's position reach LoadBack, and magicSave
        // chooses which counter and file name the save uses.
        return Make("Save", g => { g.AddComponent<BoxCollider2D>(); LoadBack b = g.AddComponent<LoadBack>(); b.saveImage = true; b.magicSave = magicSave; b.image = image; }, new Vector3(0, -5, 0));
    }

    [Fact]
    public void SavingWritesThePageWithItsMaskTransparentUnderTheNextNumber()
    {
        Texture2D design = Design();
        GameObject page = PageFromResources(design);
        // With DesignNum at 4, the save writes mandala4 and moves the counter to 5. The file keeps
        // the mask transparent at (5, 5) and the untouched white at (48, 40).
        PlayerPrefs.SetInt("DesignNum", 4);
        GameObject save = SaveButton(page, false);
        Frame();
        Tap(save.transform.position);
        Texture2D saved = Decode(Snapshot("mandala4"));
        Assert.Equal(0f, saved.GetPixel(5, 5).a);
        Assert.Equal(White, saved.GetPixel(48, 40));
        Assert.Equal(5, PlayerPrefs.GetInt("DesignNum"));

        // A magic save has its own counter: it writes mandalaMagic0 with opaque near-white at (5,
        // 5), raises DesignNumMagic to 1 and leaves mandala5 unwritten, so DesignNum is not used.
        GameObject magic = MagicPage(MagicDesign());
        magic.AddComponent<TestColor>();
        save = SaveButton(magic, true);
        Frame();
        Tap(save.transform.position);
        Assert.Equal(new Color(254 / 255f, 254 / 255f, 254 / 255f, 1), Decode(Snapshot("mandalaMagic0")).GetPixel(5, 5));
        Assert.Equal(1, PlayerPrefs.GetInt("DesignNumMagic"));
        Assert.False(File.Exists(Snapshot("mandala5")));
    }

    [Fact]
    public void TheMySwitchSavesOrShowsASavedPictureAndLogsAMissingOne()
    {
        Texture2D design = Design();
        GameObject page = PageFromResources(design);
        TestColor test = page.GetComponent<TestColor>();
        // With other and my both set and nothing saved yet, the frame logs "directory not exit"
        // instead of showing a picture.
        test.other = true;
        test.my = true;
        Frame();
        Assert.Contains("directory not exit", Host.Log);

        // With other cleared, my saves the page, and since this test sets no DesignNum, the
        // picture is saved under number 0.
        test.other = false;
        test.my = true;
        Frame();
        Assert.True(File.Exists(Snapshot("mandala0")));

        Texture2D own = Picture(16, (x, y) => Green);
        GameObject other = Program.Page(c => { c.blankPage = true; c.GetComponent<SpriteRenderer>().sprite = SpriteOf(own); });
        TestColor shower = other.GetComponent<TestColor>();
        // Asked to show picture 3, which was never saved, the green page logs "image not exit" and
        // keeps its own pixels.
        shower.other = true;
        shower.pic = 3;
        shower.my = true;
        Frame();
        Assert.Contains("image not exit", Host.Log);
        Assert.Equal(Green, Shown(other).GetPixel(1, 1));

        // Picture 0 is the 64-pixel page saved above. It replaces the 16-pixel green texture and
        // brings the black line at column 32.
        shower.pic = 0;
        shower.my = true;
        Frame();
        Assert.Equal(64, Shown(other).width);
        Assert.Equal(Black, Shown(other).GetPixel(32, 40));
    }

    // The magic page's design: white with a black line at column 18.
    static Texture2D MagicDesign() { return Picture(64, (x, y) => x == 18 ? Black : White); }

    static GameObject MagicPage(Texture2D design)
    {
        // Only number 0 exists under the prefix "Tests/magic (", and the set-up test checks that
        // this design is the one the page shows.
        AsResource("Tests/magic (0)", design);
        return MagicPage("Tests/magic (", design.width);
    }

    static GameObject MagicPage(string path, int size)
    {
        // A camera is made only for the first page of a test, and later pages reuse it.
        if (Camera.main == null) Program.MainCamera();
        return Make("Magic", g =>
        {
            g.AddComponent<SpriteRenderer>();
            // At 50 pixels per unit, a 64-pixel design gets a collider 1.28 units square.
            g.AddComponent<BoxCollider2D>().size = new Vector2(size / 50f, size / 50f);
            MagicDragColoring m = g.AddComponent<MagicDragColoring>();
            // All ten entries hold the same prefix and Randi value, so the page loads the same
            // design whichever entry the script picks.
            m.path = Enumerable.Repeat(path, 10).ToArray();
            m.Randi = Enumerable.Repeat(1, 10).ToArray();
            m.action = MagicDragColoring.ACTION.APPEAR;
            m.workOn = MagicDragColoring.WORK_ON.DRAG;
            m.brushTexture = Program.RoundBrush(8);
            m.partical = new GameObject("partical");
            g.AddComponent<MagicFillColor>();
        });
    }

    // The magic page shows its copy at 50 pixels per unit, and the scripts halve the offset from
    // its corner: texture pixel (x, y) lies under screen offset (2x - w/2, 2y - h/2) from its centre.
    static Vector3 MagicPixel(GameObject page, int x, int y)
    {
        // For a 64-pixel design, w/2 is 32. Pixel (16, 20) lies at (0, 0.08) from the page's
        // position, and (40, 40) at (0.48, 0.48).
        return page.transform.position + new Vector3((2 * x - 32) / 100f, (2 * y - 32) / 100f);
    }

    // As the fill button sets it.
    static void FillMode()
    {
        AppController.isReadyToPaint = false;
        AppController.isFloodFIll = true;
    }

    static Texture2D Page(GameObject magic) { return magic.GetComponent<MagicDragColoring>().maskedSpriteTexture; }

    /// <summary>
    /// Opaque near-white is the colour the magic page gives a design's white areas, while
    /// FirstTime's near-white has alpha 0.
    /// </summary>
    static readonly Color NearWhite = new Color(254 / 255f, 254 / 255f, 254 / 255f, 1);

    [Fact]
    public void MagicSetUpTakesARandomDesignOrTheSavedOne()
    {
        GameObject magic = MagicPage(MagicDesign());
        // The design's black line shows as White and its white areas as NearWhite, and set-up
        // leaves fill mode off.
        Assert.Equal(White, Shown(magic).GetPixel(18, 5));
        Assert.Equal(NearWhite, Shown(magic).GetPixel(5, 5));
        Assert.False(AppController.isFloodFIll);

        GameObject shipped = MagicPage("Mandala coloring book/design (", 256);
        Assert.Equal(256, Page(shipped).width);
        Assert.Equal(NearWhite, Page(shipped).GetPixel(100, 200));

        // With isMagicScene set, the page loads this saved picture instead of a design and clears
        // isMagicScene. The area left of the line at 18 turns the background colour, the columns
        // from 19 to 40 stay NearWhite, and the Blue is kept.
        Texture2D saved = Picture(64, (x, y) => x == 18 ? White : x > 40 ? Blue : NearWhite);
        AppController.saveDesignLoad = SpriteOf(saved);
        AppController.isMagicScene = true;
        GameObject again = MagicPage(MagicDesign());
        Color background = new Color(247 / 255f, 248 / 255f, 250 / 255f, 1);
        Assert.Equal(background, Shown(again).GetPixel(5, 60));
        Assert.Equal(NearWhite, Shown(again).GetPixel(30, 30));
        Assert.Equal(Blue, Shown(again).GetPixel(50, 30));
        Assert.False(AppController.isMagicScene);
    }

    [Fact]
    public void MagicBrushPaintsDabsAndLinesBetweenPointsButNotTheWhiteLines()
    {
        GameObject magic = MagicPage(MagicDesign());
        GameObject partical = magic.GetComponent<MagicDragColoring>().partical;
        Frame();
        AppController.c = Blue;
        // A dab at (16, 20) paints Blue there but leaves the white line two columns away, at 18,
        // and the pixel ten rows up as they were.
        Frame(Finger(MagicPixel(magic, 16, 20), TouchPhase.Began));
        Frame(Finger(MagicPixel(magic, 16, 20), TouchPhase.Ended));
        Assert.Equal(Blue, Page(magic).GetPixel(16, 20));
        Assert.Equal(White, Page(magic).GetPixel(18, 20));
        Assert.Equal(NearWhite, Page(magic).GetPixel(16, 30));

        magic.GetComponent<MagicDragColoring>().thisItemSelected = true;
        // With the item selected, a drag from (30, 10) to (40, 40) shows the particle object at
        // the finger. The stroke covers the segment, so its midpoint (35, 25) turns Blue, while
        // (45, 25), about 9.5 pixels from the segment, does not.
        Frame(Finger(MagicPixel(magic, 30, 10), TouchPhase.Began));
        Frame(Finger(MagicPixel(magic, 30, 10), TouchPhase.Moved));
        Frame(Finger(MagicPixel(magic, 40, 40), TouchPhase.Moved));
        Assert.True(partical.activeSelf);
        Assert.Equal(MagicPixel(magic, 40, 40).y, partical.transform.position.y, 3);
        Frame(Finger(MagicPixel(magic, 40, 40), TouchPhase.Ended));
        Assert.Equal(Blue, Page(magic).GetPixel(35, 25));
        Assert.Equal(NearWhite, Page(magic).GetPixel(45, 25));

        AppController.isRemover = true;
        Frame(Finger(MagicPixel(magic, 35, 25), TouchPhase.Began));
        Frame(Finger(MagicPixel(magic, 35, 25), TouchPhase.Ended));
        Assert.Equal(0f, Page(magic).GetPixel(35, 25).a);

        // In colour mode the brush paints or erases its round shape and keeps the black lines
        magic.SetActive(false);
        AppController.saveDesignLoad = SpriteOf(Picture(64, (x, y) => x == 18 ? White : x == 30 ? Black : NearWhite));
        AppController.isMagicScene = true;
        GameObject coloured = MagicPage(MagicDesign());
        coloured.GetComponent<MagicDragColoring>().isColor = true;
        // In each pass, (29, 20) takes Blue: opaque when painting, and alpha 0 when the second
        // pass erases the first pass's Blue. The black line at 30 is kept, and (26, 16), about 5.7
        // pixels off diagonally, lies outside the round brush.
        foreach (bool remover in new[] { false, true })
        {
            AppController.isRemover = remover;
            Frame(Finger(MagicPixel(coloured, 30, 20), TouchPhase.Began));
            Frame(Finger(MagicPixel(coloured, 30, 20), TouchPhase.Ended));
            Assert.Equal(new Color(Blue.r, Blue.g, Blue.b, remover ? 0 : 1), Page(coloured).GetPixel(29, 20));
            Assert.Equal(Black, Page(coloured).GetPixel(30, 20));
            Assert.Equal(NearWhite, Page(coloured).GetPixel(26, 16));
        }
    }

    [Fact]
    public void MagicFillFillsUpToTheWhiteLinesWhenReleasedWithinTwoSeconds()
    {
        GameObject magic = MagicPage(MagicDesign());
        FillMode();
        Frame();
        AppController.c = Blue;
        Frame(Finger(MagicPixel(magic, 10, 20), TouchPhase.Began));
        // After 130 stationary frames the release comes too late, and nothing is filled.
        for (int i = 0; i < 130; i++) Frame(Finger(MagicPixel(magic, 10, 20), TouchPhase.Stationary));
        Frame(Finger(MagicPixel(magic, 10, 20), TouchPhase.Ended));
        Assert.Equal(NearWhite, Page(magic).GetPixel(10, 20));
        AppController._isDialog = true;
        Tap(MagicPixel(magic, 10, 20));
        Assert.Equal(NearWhite, Page(magic).GetPixel(10, 20));
        AppController._isDialog = false;

        // A quick tap left of the white line fills that side up to the corner (0, 63), leaving the
        // line at 18 and column 19 as they were. A second tap with the same colour clears the fill
        // to alpha 0.
        Tap(MagicPixel(magic, 10, 20));
        Assert.Equal(Blue, Page(magic).GetPixel(0, 63));
        Assert.Equal(White, Page(magic).GetPixel(18, 20));
        Assert.Equal(NearWhite, Page(magic).GetPixel(19, 20));

        Tap(MagicPixel(magic, 10, 20));
        Assert.Equal(new Color(Blue.r, Blue.g, Blue.b, 0), Page(magic).GetPixel(0, 63));

        // On a screen wider than the camera's view, the tap's row still maps by the height
        magic.SetActive(false);
        // On a 1440 × 1280 screen with a design that has a black row at 30, a tap at row 40 fills
        // row 50 and leaves row 10, so the tap still lands above the line.
        Host.SetScreen(1440, 1280);
        GameObject rows = MagicPage(Picture(64, (x, y) => y == 30 ? Black : White));
        FillMode();
        Tap(MagicPixel(rows, 10, 40));
        Assert.Equal(Blue, Page(rows).GetPixel(10, 50));
        Assert.Equal(NearWhite, Page(rows).GetPixel(10, 10));
    }

    [Fact]
    public void MagicUndoTakesBackTheLastFillOrStrokeAndResetPutsBackThePage()
    {
        GameObject magic = MagicPage(MagicDesign());
        MagicFillColor fill = magic.GetComponent<MagicFillColor>();
        // Undo with nothing to take back leaves the page as it is.
        fill.Undo();
        Assert.Equal(NearWhite, Page(magic).GetPixel(10, 20));

        FillMode();
        Frame();
        AppController.c = Blue;
        Tap(MagicPixel(magic, 10, 20));
        Assert.Equal(Blue, Page(magic).GetPixel(10, 20));
        fill.Undo();
        Assert.Equal(NearWhite, Page(magic).GetPixel(10, 20));

        // Paint mode is the reverse of FillMode: isFloodFIll is off and isReadyToPaint is on.
        AppController.isFloodFIll = false;
        AppController.isReadyToPaint = true;
        Frame(Finger(MagicPixel(magic, 30, 20), TouchPhase.Began));
        Frame(Finger(MagicPixel(magic, 30, 20), TouchPhase.Ended));
        Assert.Equal(Blue, Page(magic).GetPixel(30, 20));
        fill.Undo();
        Assert.Equal(NearWhite, Page(magic).GetPixel(30, 20));
        Assert.Empty(ReUndo.pix);

        FillMode();
        Tap(MagicPixel(magic, 30, 20));
        Assert.Equal(Blue, Page(magic).GetPixel(30, 20));
        fill.ResetValue();
        Assert.Equal(NearWhite, Page(magic).GetPixel(30, 20));

        // After fills on the previous page, a freshly built page starts from its design, and an
        // Undo there leaves (10, 20) unpainted.
        Tap(MagicPixel(magic, 10, 20));
        Tap(MagicPixel(magic, 30, 20));
        GameObject reloaded = MagicPage(MagicDesign());
        reloaded.GetComponent<MagicFillColor>().Undo();
        Assert.Equal(NearWhite, Page(reloaded).GetPixel(10, 20));
    }

    GameObject BrushSprite(AppearDisappearSpirite_Line_Box.ACTION action, Vector3 at)
    {
        if (Camera.main == null) Program.MainCamera();
        Texture2D art = Picture(64, (x, y) => White);
        return Make("Brush", g =>
        {
            g.AddComponent<SpriteRenderer>().sprite = SpriteOf(art);
            g.AddComponent<BoxCollider2D>();
            AppearDisappearSpirite_Line_Box b = g.AddComponent<AppearDisappearSpirite_Line_Box>();
            b.brushTexture = Program.RoundBrush(8);
            b.colorValue = new[] { Red, Green };
            b.action = action;
            b.workOn = AppearDisappearSpirite_Line_Box.WORK_ON.DRAG;
        }, at);
    }

    [Fact]
    public void BrushSpritePaintsDabsAndLinesClippedAtTheEdgesOrErasesByDefault()
    {
        GameObject brush = BrushSprite(AppearDisappearSpirite_Line_Box.ACTION.APPEAR, Vector3.zero);
        Texture2D art = Shown(brush);
        // paintColorSelected indexes colorValue, so 1 paints Green.
        AppController.paintColorSelected = 1;
        Frame();
        // A tap at (1, 1) paints the dab, clipped at the edge, into the corner (0, 0) and leaves
        // (10, 10) white.
        Tap(Pixel(brush, art, 1, 1));
        Assert.Equal(Green, Shown(brush).GetPixel(0, 0));
        Assert.Equal(White, Shown(brush).GetPixel(10, 10));

        // A drag from (20, 40) to (50, 40) paints the line between, so (35, 40) turns Green while
        // (35, 50), ten rows off, stays White.
        Frame(Finger(Pixel(brush, art, 20, 40), TouchPhase.Began));
        Frame(Finger(Pixel(brush, art, 20, 40), TouchPhase.Moved));
        Frame(Finger(Pixel(brush, art, 50, 40), TouchPhase.Moved));
        Frame(Finger(Pixel(brush, art, 50, 40), TouchPhase.Ended));
        Assert.Equal(Green, Shown(brush).GetPixel(35, 40));
        Assert.Equal(White, Shown(brush).GetPixel(35, 50));

        // A DISAPPEAR sprite erases a tap to alpha 0 and leaves (30, 50), twenty rows away,
        // opaque.
        GameObject eraser = BrushSprite(AppearDisappearSpirite_Line_Box.ACTION.DISAPPEAR, new Vector3(0, 3, 0));
        Frame();
        Tap(Pixel(eraser, art, 30, 30));
        Assert.Equal(0f, Shown(eraser).GetPixel(30, 30).a);
        Assert.Equal(1f, Shown(eraser).GetPixel(30, 50).a);
    }
}
