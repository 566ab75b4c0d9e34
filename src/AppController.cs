using UnityEngine;

/// <summary>
/// The state that the scripts share across objects and levels.
/// </summary>
public static class AppController
{
    public static bool _isDialog;
    public static bool isRemover;
    public static bool isFloodFIll;
    public static bool isReadyToPaint;
    public static bool isSound = true;
    public static bool isMusic = true;
    public static bool multiColor;
    public static Color c;
    public static int paintColorSelected = 0;
    public static bool allow;
    public static bool isSameColor;
    public static bool isMagicScene;
    public static Sprite saveDesignLoad;

    // Together the Resources path of the design that newColoring loads.
    public static string selectMod = "Mandala coloring book/";
    public static string spriteToLoad = "design";

    // Texture pixels of a sprite at 100 pixels per unit, as screen pixels of the main camera.
    public static float getMWidth(float pixels)
    {
        return pixels / 100f * Screen.width / (2 * Camera.main.orthographicSize * Camera.main.aspect);
    }

    public static float getMHeight(float pixels)
    {
        return pixels / 100f * Screen.height / (2 * Camera.main.orthographicSize);
    }

    // Screen pixels back to texture pixels.
    public static float getRWidth(float pixels)
    {
        return pixels * 100f * 2 * Camera.main.orthographicSize * Camera.main.aspect / Screen.width;
    }

    public static float getRHeight(float pixels)
    {
        return pixels * 100f * 2 * Camera.main.orthographicSize / Screen.height;
    }
}
