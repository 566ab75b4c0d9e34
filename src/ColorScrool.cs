/*
 * Drives a palette of color swatches and the row of shaded pencils that each swatch produces. A
 * parent instance, in Awake, paints its children 1 to 49 with fixed base colors and stamps each
 * child's caseCheck with that child's index. When a child swatch runs colorPatch, its color
 * becomes the shared AppController.c and the selection highlight moves to it. SwitchCase then
 * fills the children of other with noOfPencil shades that step from that base toward a fixed upper
 * value. The same base values appear in both Awake and SwitchCase, so a palette entry has to be
 * edited in both places to keep a swatch and its pencil row starting from one color. Instances
 * with smil set instead load a sprite by name, and Smiles spawns a draggable copy of that sprite.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ColorScrool : MonoBehaviour
{

    /// <summary>
    /// other is used in two ways: colorCode writes pencil shades into its children, while Smiles
    /// instantiates it as a prefab that needs a SpriteRenderer and a SmileDrag. colorUp is handed
    /// to that copy, and patchColor is shown after the copy is made.
    /// </summary>
    public GameObject other, colorUp, patchColor;
    /// <summary>
    /// smil makes Awake load this object's sprite. isLast makes Update keep child 1 tinted with the
    /// current color, and makes onClickColor turn multiColor back on.
    /// </summary>
    public bool smil, isLast;
    public string path;
    /// <summary>
    /// isParent selects the branch that colorCode takes: true paints this object's own children as
    /// swatches, and false paints the children of other as pencils.
    /// </summary>
    public bool isParent;
    /// <summary>
    /// noOfPencil is both the number of shades SwitchCase writes and the divisor in colorCalculate,
    /// so it must be above zero and no larger than other's child count. caseCheck is written by the
    /// parent in Awake and picks the palette entry in SwitchCase.
    /// </summary>
    public int noOfPencil, caseCheck;
    float yValue;
    // Use this for initialization
    void Awake()
    {

        yValue = transform.position.y;
        if (smil == true)
        {
            // The sprite is looked up under a Resources folder as path followed by the object's
            // own name, so renaming the object changes which sprite loads.
            GetComponent<Image>().sprite =  Resources.Load<Sprite>(path + gameObject.name);
        }

        if (isParent == true)
        {
            // Sets the shared multiColor flag at start-up; colorPatch clears it again when a
            // swatch is picked.
            AppController.multiColor = true;

            // Each call covers a single child (minLength up to minLength + 1), so only the
            // starting color matters here: child i gets that color on its child 1 image and
            // caseCheck = i. The increment arguments are computed but the loop ends before they
            // are applied. Child 0 is never stamped, so it keeps caseCheck 0, which SwitchCase
            // ignores. Channels are 0-255 values turned into 0-1 by valueFind, and a literal 1
            // means a full channel.
            colorCode(1, 2, 1, 0, valueFind(40), colorCalculate(0, 200, noOfPencil), valueFind(40), colorCalculate(0, 200, noOfPencil));
            colorCode(2, 3, valueFind(182), 0, valueFind(1), colorCalculate(1, 147, noOfPencil), valueFind(1), colorCalculate(1, 147, noOfPencil));
            colorCode(3, 4, 1, 0, 0, colorCalculate(0, 201, noOfPencil), valueFind(126), colorCalculate(126, 227, noOfPencil));
            colorCode(4, 5, valueFind(187), 0, valueFind(1), colorCalculate(1, 156, noOfPencil), valueFind(93), colorCalculate(93, 172, noOfPencil));
            colorCode(5, 6, 0, colorCalculate(0, 200, noOfPencil), valueFind(234), colorCalculate(234, 254, noOfPencil), 1, 0);
            colorCode(6, 7, valueFind(170), 0, valueFind(0), colorCalculate(0, 148, noOfPencil), valueFind(156), colorCalculate(156, 171, noOfPencil));
            colorCode(7, 8, valueFind(180), colorCalculate(180, 240, noOfPencil), valueFind(0), colorCalculate(0, 203, noOfPencil), 1, 0);
            colorCode(8, 9, valueFind(11), colorCalculate(11, 151, noOfPencil), valueFind(2), colorCalculate(2, 134, noOfPencil), valueFind(157), 0);
            colorCode(9, 10, valueFind(108), colorCalculate(108, 230, noOfPencil), valueFind(0), colorCalculate(0, 212, noOfPencil), 1, 0);
            colorCode(10, 11, valueFind(73), colorCalculate(73, 157, noOfPencil), valueFind(3), colorCalculate(3, 147, noOfPencil), valueFind(168), colorCalculate(168, 171, noOfPencil));
            colorCode(11, 12, valueFind(0), colorCalculate(0, 200, noOfPencil), valueFind(0), colorCalculate(0, 200, noOfPencil), 1, 0);
            colorCode(12, 13, valueFind(1), colorCalculate(1, 134, noOfPencil), valueFind(11), colorCalculate(11, 134, noOfPencil), 0, 0);
            colorCode(13, 14, valueFind(0), colorCalculate(0, 211, noOfPencil), valueFind(138), colorCalculate(138, 237, noOfPencil), 1, 0);
            colorCode(14, 15, valueFind(2), colorCalculate(2, 138, noOfPencil), valueFind(87), colorCalculate(87, 153, noOfPencil), valueFind(159), 0);
            colorCode(15, 16, valueFind(0), colorCalculate(0, 234, noOfPencil), valueFind(234), 0, 1, 0);
            colorCode(16, 17, valueFind(0), colorCalculate(0, 116, noOfPencil), valueFind(138), colorCalculate(138, 144, noOfPencil), valueFind(150), 0);
            colorCode(17, 18, valueFind(0), colorCalculate(0, 206, noOfPencil), 1, 0, valueFind(162), colorCalculate(162, 238, noOfPencil));
            colorCode(18, 19, valueFind(0), colorCalculate(0, 132, noOfPencil), valueFind(167), 0, valueFind(106), colorCalculate(106, 132, noOfPencil));
            colorCode(19, 20, valueFind(0), colorCalculate(0, 203, noOfPencil), 1, 0, valueFind(210), colorCalculate(210, 246, noOfPencil));
            colorCode(20, 21, valueFind(1), colorCalculate(1, 144, noOfPencil), valueFind(178), 0, valueFind(147), colorCalculate(147, 172, noOfPencil));
            colorCode(21, 22, valueFind(4), colorCalculate(4, 149, noOfPencil), valueFind(250), 0, valueFind(108), colorCalculate(108, 218, noOfPencil));
            colorCode(22, 23, valueFind(1), colorCalculate(1, 119, noOfPencil), valueFind(154), 0, valueFind(66), colorCalculate(66, 135, noOfPencil));
            colorCode(23, 24, valueFind(12), colorCalculate(12, 203, noOfPencil), 1, 0, valueFind(0), colorCalculate(0, 201, noOfPencil));
            colorCode(24, 25, valueFind(8), colorCalculate(8, 129, noOfPencil), valueFind(154), 0, valueFind(1), colorCalculate(1, 127, noOfPencil));
            colorCode(25, 26, valueFind(111), colorCalculate(111, 194, noOfPencil), valueFind(213), 0, valueFind(1), colorCalculate(1, 171, noOfPencil));
            colorCode(26, 27, valueFind(73), colorCalculate(73, 126, noOfPencil), valueFind(141), 0, valueFind(1), colorCalculate(1, 111, noOfPencil));
            colorCode(27, 28, valueFind(210), colorCalculate(210, 246, noOfPencil), 1, 0, valueFind(0), colorCalculate(0, 206, noOfPencil));
            colorCode(28, 29, valueFind(136), colorCalculate(136, 168, noOfPencil), valueFind(165), 0, valueFind(0), colorCalculate(0, 133, noOfPencil));
            colorCode(29, 30, 1, 0, valueFind(252), colorCalculate(252, 254, noOfPencil), valueFind(0), colorCalculate(0, 186, noOfPencil));
            colorCode(30, 31, valueFind(150), 0, valueFind(148), 0, valueFind(2), colorCalculate(2, 116, noOfPencil));
            colorCode(31, 32, 1, 0, valueFind(204), colorCalculate(204, 241, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
            colorCode(32, 33, 1, 0, valueFind(139), colorCalculate(139, 164, noOfPencil), valueFind(1), colorCalculate(1, 138, noOfPencil));
            colorCode(33, 34, 1, 0, valueFind(186), colorCalculate(186, 240, noOfPencil), valueFind(0), colorCalculate(0, 201, noOfPencil));
            colorCode(34, 35, valueFind(177), 0, valueFind(129), colorCalculate(129, 166, noOfPencil), valueFind(1), colorCalculate(1, 140, noOfPencil));
            colorCode(35, 36, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
            colorCode(36, 37, valueFind(174), 0, valueFind(94), colorCalculate(94, 157, noOfPencil), valueFind(1), colorCalculate(1, 138, noOfPencil));
            colorCode(37, 38, 1, 0, valueFind(102), colorCalculate(102, 214, noOfPencil), valueFind(0), colorCalculate(0, 188, noOfPencil));
            colorCode(38, 39, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
            colorCode(39, 40, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
            colorCode(40, 41, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
            colorCode(41, 42, valueFind(96), colorCalculate(96, 186, noOfPencil), valueFind(57), colorCalculate(57, 164, noOfPencil), valueFind(19), colorCalculate(19, 142, noOfPencil));
            colorCode(42, 43, valueFind(198), colorCalculate(198, 251, noOfPencil), valueFind(156), colorCalculate(156, 241, noOfPencil), valueFind(105), colorCalculate(105, 229, noOfPencil));
            colorCode(43, 44, valueFind(54), colorCalculate(54, 165, noOfPencil), valueFind(47), colorCalculate(47, 144, noOfPencil), valueFind(45), colorCalculate(45, 138, noOfPencil));
            colorCode(44, 45, valueFind(83), colorCalculate(83, 174, noOfPencil), valueFind(71), colorCalculate(71, 169, noOfPencil), valueFind(65), colorCalculate(65, 167, noOfPencil));
            colorCode(45, 46, valueFind(115), colorCalculate(115, 218, noOfPencil), valueFind(99), colorCalculate(99, 212, noOfPencil), valueFind(87), colorCalculate(87, 208, noOfPencil));
            colorCode(46, 47, valueFind(199), colorCalculate(199, 249, noOfPencil), valueFind(178), colorCalculate(178, 228, noOfPencil), valueFind(153), colorCalculate(153, 202, noOfPencil));
            // Entries 47 to 49 use equal red, green and blue starts and steps, so these swatches
            // and their pencils stay grey.
            colorCode(47, 48, valueFind(37), colorCalculate(37, 182, noOfPencil), valueFind(37), colorCalculate(37, 182, noOfPencil), valueFind(37), colorCalculate(37, 182, noOfPencil));
            colorCode(48, 49, valueFind(99), colorCalculate(99, 223, noOfPencil), valueFind(99), colorCalculate(99, 223, noOfPencil), valueFind(99), colorCalculate(99, 223, noOfPencil));
            colorCode(49, 50, valueFind(149), colorCalculate(149, 249, noOfPencil), valueFind(149), colorCalculate(149, 249, noOfPencil), valueFind(149), colorCalculate(149, 249, noOfPencil));
        }
    }
    /// <summary>
    /// Turns off AppController.isRemover. Only a swatch marked isLast also turns multiColor back
    /// on.
    /// </summary>
    public void onClickColor()
    {

        AppController.isRemover = false;
        if (isLast == true)
        {
            AppController.multiColor = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isLast == true)
        {
            // Runs every frame, so the isLast swatch's child 1 always shows whatever
            // AppController.c holds at that moment, including colors set from other code.
            transform.GetChild(1).gameObject.GetComponent<Image>().color = AppController.c;
        }
    }

    public void Smiles()
    {
        // Here other acts as a prefab. The copy needs a SpriteRenderer and a SmileDrag, or the
        // lines below throw on a null component.
        GameObject drag = Instantiate(other);
        // Places the copy at a random world position, with x in -2.44 to 2.50 and y in -1.16 to
        // 4.84, at z = -1.
        drag.transform.position = new Vector3(UnityEngine.Random.Range(-2.44f, 2.50f), UnityEngine.Random.Range(-1.16f, 4.84f), -1);
        // Copies the UI Image sprite of this object onto the world-space SpriteRenderer of the
        // copy.
        drag.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<Image>().sprite;
        drag.GetComponent<SmileDrag>().bin = colorUp;
        // Hides the object four parents up. This swatch must therefore sit at least four levels
        // deep, or the chain reaches a null parent and throws.
        gameObject.transform.parent.transform.parent.transform.parent.transform.parent.gameObject.SetActive(false);
        patchColor.SetActive(true);
    }

    /// <summary>
    /// Walks child indices from minLength to maxLength - 1 and writes an RGB color (channels 0-1,
    /// alpha 1) to each one. In parent mode the color is written first and then stepped, so the
    /// first child gets the start color. In pencil mode each channel is stepped by the absolute
    /// increment before the write, so the first pencil is already one step above the start. After
    /// maxLength - minLength steps, the last pencil lands on the upper value that was given to
    /// colorCalculate.
    /// </summary>
    void colorCode(int minLength, int maxLength, float r, float incrementR, float g, float incrementG, float b, float incrementB)
    {
        for (int i = minLength; i < maxLength; i++)
        {
            if (isParent == false)
            {
                r = r + Mathf.Abs(incrementR);
                g = g + Mathf.Abs(incrementG);
                b = b + Mathf.Abs(incrementB);

                // Throws if other has fewer than maxLength children, or if one of them lacks an
                // Image.
                other.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(r, g, b, 1);

            }
            else
            {

                // Each swatch needs an Image on its child 1 and its own ColorScrool component,
                // otherwise this line throws.
                transform.GetChild(i).gameObject.transform.GetChild(1).gameObject.GetComponent<Image>().color = new Color(r, g, b, 1);
                transform.GetChild(i).gameObject.GetComponent<ColorScrool>().caseCheck = i;
                r = r + incrementR;
                g = g + incrementG;
                b = b + incrementB;

            }
        }
    }

    /// <summary>
    /// Returns the per-shade step as a 0-1 channel fraction, which is the span codeMax - codeMin
    /// split into NoOfPencil parts. For 1 to 147 with 10 pencils, the step is 146 / 10 / 255 = 14.6
    /// / 255. NoOfPencil = 0 gives an infinite step, because this is float division.
    /// </summary>
    float colorCalculate(int codeMin, int codeMax, int NoOfPencil)
    {
        return (codeMax - codeMin) / (float)NoOfPencil / 255f;
    }

    /// <summary>
    /// Maps a 0-255 channel value into Unity's 0-1 range; for example, 182 becomes about 0.714.
    /// </summary>
    float valueFind(int val)
    {
        return val / 255f;
    }


    /// <summary>
    /// Selects this swatch. It copies the swatch's child 1 color into the shared AppController.c,
    /// then turns off the child 0 image of every sibling and turns on its own, so only one
    /// highlight stays visible. Finally it rebuilds the pencil row.
    /// </summary>
    public void colorPatch()
    {
        AppController.c = transform.GetChild(1).gameObject.GetComponent<Image>().color;
        for (int i = 0; i < transform.parent.gameObject.transform.childCount; i++)
        {
            // Every sibling, this one included, needs a child 0 with an Image.
            transform.parent.gameObject.transform.GetChild(i).transform.GetChild(0).gameObject.GetComponent<Image>().enabled = false;
        }
        this.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
        // Leaves multiColor false. In this file, only the parent's Awake and onClickColor on an
        // isLast swatch set it back to true.
        AppController.multiColor = false;

        // Runs on the child swatch, whose isParent is false, so colorCode writes pencils into
        // other rather than swatches.
        SwitchCase(caseCheck);


    }
    /// <summary>
    /// Maps caseCheck 1 to 49 to one palette entry and fills pencils 0 to noOfPencil - 1 of other;
    /// any other value, including the default 0, leaves the pencils unchanged. Example, case 2 with
    /// noOfPencil = 10: red stays at 182/255, while green and blue start at 1/255 and rise 14.6/255
    /// per pencil. Pencil 0 therefore has green 15.6/255, and pencil 9 has green 147/255.
    /// </summary>
    void SwitchCase(int check)
    {
        switch (check)
        {
            case 1:
                // Green and blue start at 40 and climb to 200, while red stays full.
                colorCode(0, noOfPencil, 1, 0, valueFind(40), colorCalculate(40, 200, noOfPencil), valueFind(40), colorCalculate(40, 200, noOfPencil));
                break;
            case 2:
                colorCode(0, noOfPencil, valueFind(182), 0, valueFind(1), colorCalculate(1, 147, noOfPencil), valueFind(1), colorCalculate(1, 147, noOfPencil));
                break;
            case 3:
                colorCode(0, noOfPencil, 1, 0, 0, colorCalculate(0, 201, noOfPencil), valueFind(126), colorCalculate(126, 227, noOfPencil));
                break;
            case 4:
                colorCode(0, noOfPencil, valueFind(187), 0, valueFind(1), colorCalculate(1, 156, noOfPencil), valueFind(93), colorCalculate(93, 172, noOfPencil));
                break;
            case 5:
                // Red has no starting offset here: the first pencil's red is one step of 200 /
                // noOfPencil, and the last pencil's red ends at 200.
                colorCode(0, noOfPencil, 0, colorCalculate(0, 200, noOfPencil), valueFind(234), colorCalculate(234, 254, noOfPencil), 1, 0);
                break;
            case 6:
                colorCode(0, noOfPencil, valueFind(170), 0, valueFind(0), colorCalculate(0, 148, noOfPencil), valueFind(156), colorCalculate(156, 171, noOfPencil));
                break;
            case 7:
                colorCode(0, noOfPencil, valueFind(180), colorCalculate(180, 240, noOfPencil), valueFind(0), colorCalculate(0, 203, noOfPencil), 1, 0);
                break;
            case 8:
                colorCode(0, noOfPencil, valueFind(11), colorCalculate(11, 151, noOfPencil), valueFind(2), colorCalculate(2, 134, noOfPencil), valueFind(157), 0);
                break;
            case 9:
                colorCode(0, noOfPencil, valueFind(108), colorCalculate(108, 230, noOfPencil), valueFind(0), colorCalculate(0, 212, noOfPencil), 1, 0);
                break;
            case 10:
                colorCode(0, noOfPencil, valueFind(73), colorCalculate(73, 157, noOfPencil), valueFind(3), colorCalculate(3, 147, noOfPencil), valueFind(168), colorCalculate(168, 171, noOfPencil));
                break;
            case 11:
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 200, noOfPencil), valueFind(0), colorCalculate(0, 200, noOfPencil), 1, 0);
                break;
            case 12:
                // Blue is held at 0 for every pencil in this entry.
                colorCode(0, noOfPencil, valueFind(1), colorCalculate(1, 134, noOfPencil), valueFind(11), colorCalculate(11, 134, noOfPencil), 0, 0);
                break;
            case 13:
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 211, noOfPencil), valueFind(138), colorCalculate(138, 237, noOfPencil), 1, 0);
                break;
            case 14:
                colorCode(0, noOfPencil, valueFind(2), colorCalculate(2, 138, noOfPencil), valueFind(87), colorCalculate(87, 153, noOfPencil), valueFind(159), 0);
                break;
            case 15:
                // Green stays at 234 and blue stays full while red climbs from 0 to 234.
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 234, noOfPencil), valueFind(234), 0, 1, 0);
                break;
            case 16:
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 116, noOfPencil), valueFind(138), colorCalculate(138, 144, noOfPencil), valueFind(150), 0);
                break;
            case 17:
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 206, noOfPencil), 1, 0, valueFind(162), colorCalculate(162, 238, noOfPencil));
                break;
            case 18:
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 132, noOfPencil), valueFind(167), 0, valueFind(106), colorCalculate(106, 132, noOfPencil));
                break;
            case 19:
                colorCode(0, noOfPencil, valueFind(0), colorCalculate(0, 203, noOfPencil), 1, 0, valueFind(210), colorCalculate(210, 246, noOfPencil));
                break;
            case 20:
                colorCode(0, noOfPencil, valueFind(1), colorCalculate(1, 144, noOfPencil), valueFind(178), 0, valueFind(147), colorCalculate(147, 172, noOfPencil));
                break;
            case 21:
                colorCode(0, noOfPencil, valueFind(4), colorCalculate(4, 149, noOfPencil), valueFind(250), 0, valueFind(108), colorCalculate(108, 218, noOfPencil));
                break;
            case 22:
                colorCode(0, noOfPencil, valueFind(1), colorCalculate(1, 119, noOfPencil), valueFind(154), 0, valueFind(66), colorCalculate(66, 135, noOfPencil));
                break;
            case 23:
                colorCode(0, noOfPencil, valueFind(12), colorCalculate(12, 203, noOfPencil), 1, 0, valueFind(0), colorCalculate(0, 201, noOfPencil));
                break;
            case 24:
                colorCode(0, noOfPencil, valueFind(8), colorCalculate(8, 129, noOfPencil), valueFind(154), 0, valueFind(1), colorCalculate(1, 127, noOfPencil));
                break;
            case 25:
                colorCode(0, noOfPencil, valueFind(111), colorCalculate(111, 194, noOfPencil), valueFind(213), 0, valueFind(1), colorCalculate(1, 171, noOfPencil));
                break;
            case 26:
                colorCode(0, noOfPencil, valueFind(73), colorCalculate(73, 126, noOfPencil), valueFind(141), 0, valueFind(1), colorCalculate(1, 111, noOfPencil));
                break;
            case 27:
                colorCode(0, noOfPencil, valueFind(210), colorCalculate(210, 246, noOfPencil), 1, 0, valueFind(0), colorCalculate(0, 206, noOfPencil));
                break;
            case 28:
                colorCode(0, noOfPencil, valueFind(136), colorCalculate(136, 168, noOfPencil), valueFind(165), 0, valueFind(0), colorCalculate(0, 133, noOfPencil));
                break;
            case 29:
                colorCode(0, noOfPencil, 1, 0, valueFind(252), colorCalculate(252, 254, noOfPencil), valueFind(0), colorCalculate(0, 186, noOfPencil));
                break;
            case 30:
                // Only blue changes in this entry; red and green stay fixed at 150 and 148.
                colorCode(0, noOfPencil, valueFind(150), 0, valueFind(148), 0, valueFind(2), colorCalculate(2, 116, noOfPencil));
                break;
            case 31:
                colorCode(0, noOfPencil, 1, 0, valueFind(204), colorCalculate(204, 241, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
                break;
            case 32:
                colorCode(0, noOfPencil, 1, 0, valueFind(139), colorCalculate(139, 164, noOfPencil), valueFind(1), colorCalculate(1, 138, noOfPencil));
                break;
            case 33:
                colorCode(0, noOfPencil, 1, 0, valueFind(186), colorCalculate(186, 240, noOfPencil), valueFind(0), colorCalculate(0, 201, noOfPencil));
                break;
            case 34:
                colorCode(0, noOfPencil, valueFind(177), 0, valueFind(129), colorCalculate(129, 166, noOfPencil), valueFind(1), colorCalculate(1, 140, noOfPencil));
                break;
            case 35:
                colorCode(0, noOfPencil, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
                break;
            case 36:
                colorCode(0, noOfPencil, valueFind(174), 0, valueFind(94), colorCalculate(94, 157, noOfPencil), valueFind(1), colorCalculate(1, 138, noOfPencil));
                break;
            case 37:
                colorCode(0, noOfPencil, 1, 0, valueFind(102), colorCalculate(102, 214, noOfPencil), valueFind(0), colorCalculate(0, 188, noOfPencil));
                break;
            case 38:
                // Entries 35, 38, 39 and 40 pass identical values, so these four swatches produce
                // the same pencils.
                colorCode(0, noOfPencil, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
                break;
            case 39:
                colorCode(0, noOfPencil, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
                break;
            case 40:
                colorCode(0, noOfPencil, valueFind(253), 0, valueFind(137), colorCalculate(137, 225, noOfPencil), valueFind(1), colorCalculate(1, 192, noOfPencil));
                break;
            case 41:
                colorCode(0, noOfPencil, valueFind(96), colorCalculate(96, 186, noOfPencil), valueFind(57), colorCalculate(57, 164, noOfPencil), valueFind(19), colorCalculate(19, 142, noOfPencil));
                break;
            case 42:
                colorCode(0, noOfPencil, valueFind(198), colorCalculate(198, 251, noOfPencil), valueFind(156), colorCalculate(156, 241, noOfPencil), valueFind(105), colorCalculate(105, 229, noOfPencil));
                break;
            case 43:
                colorCode(0, noOfPencil, valueFind(54), colorCalculate(54, 165, noOfPencil), valueFind(47), colorCalculate(47, 144, noOfPencil), valueFind(45), colorCalculate(45, 138, noOfPencil));
                break;
            case 44:
                colorCode(0, noOfPencil, valueFind(83), colorCalculate(83, 174, noOfPencil), valueFind(71), colorCalculate(71, 169, noOfPencil), valueFind(65), colorCalculate(65, 167, noOfPencil));
                break;
            case 45:
                colorCode(0, noOfPencil, valueFind(115), colorCalculate(115, 218, noOfPencil), valueFind(99), colorCalculate(99, 212, noOfPencil), valueFind(87), colorCalculate(87, 208, noOfPencil));
                break;
            case 46:
                colorCode(0, noOfPencil, valueFind(199), colorCalculate(199, 249, noOfPencil), valueFind(178), colorCalculate(178, 228, noOfPencil), valueFind(153), colorCalculate(153, 202, noOfPencil));
                break;
            case 47:
                // Equal channels with equal steps keep every pencil grey as it lightens toward
                // 182.
                colorCode(0, noOfPencil, valueFind(37), colorCalculate(37, 182, noOfPencil), valueFind(37), colorCalculate(37, 182, noOfPencil), valueFind(37), colorCalculate(37, 182, noOfPencil));
                break;
            case 48:
                colorCode(0, noOfPencil, valueFind(99), colorCalculate(99, 223, noOfPencil), valueFind(99), colorCalculate(99, 223, noOfPencil), valueFind(99), colorCalculate(99, 223, noOfPencil));
                break;
            case 49:
                colorCode(0, noOfPencil, valueFind(149), colorCalculate(149, 249, noOfPencil), valueFind(149), colorCalculate(149, 249, noOfPencil), valueFind(149), colorCalculate(149, 249, noOfPencil));
                break;


        }

    }
}
