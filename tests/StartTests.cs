/*
 * Builds the start page and sets AppController.c to Blue, then checks that a tap makes the centre
 * pixel Blue. Tapping save loads level 3 and writes mandala0, an image 256 pixels wide with a Blue
 * centre.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void TheStartFillsThePageAndSavesIt()
    {
        var (page, save) = Program.BuildPage(null);
        Frame();
        AppController.c = Blue;
        Tap(page.transform.position);
        Assert.Equal(Blue, Program.CentrePixel(page));

        TestColor saver = page.GetComponent<TestColor>();
        Tap(save.transform.position);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(Snapshot("mandala0"), System.IO.Path.GetFullPath(saver.path));
        Texture2D saved = Decode(saver.path);
        Assert.Equal(256, saved.width);
        Assert.Equal(Blue, saved.GetPixel(128, 128));
    }
}
