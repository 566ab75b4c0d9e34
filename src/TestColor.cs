using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class TestColor : MonoBehaviour
{
    public static Texture2D maskedSpriteTexture;
    public static Texture2D originalSprite;
    public Color[] pix;
    Rect photoRect;
    public Color[] pixels;
    public bool resizePhotos=false;
    public bool my=false;
    public bool other = false;
    public int pic;

    public string path = string.Empty;
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {
        if (my)
        {
            my = false;
            print("b4");
            if (other)
                LoadPic(pic);
            else
                TakeScreenshot();
            print("after");
        }
    }
   
    string CreateFolder()
    {
        string direactoryToSave = string.Empty;
        if (Directory.Exists(Application.persistentDataPath + "/../../../../DCIM/Snapshots/") == true)
        {
            direactoryToSave = Application.persistentDataPath + "/../../../../DCIM/Snapshots/";
            return direactoryToSave;
        }
        else
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/../../../../DCIM/Snapshots/");
            direactoryToSave = Application.persistentDataPath + "/../../../../DCIM/Snapshots/";
            return direactoryToSave;
        }
    }
    public void TakeScreenshot()
    {
        Texture2D texture = new Texture2D((int)GetComponent<SpriteRenderer>().sprite.rect.width, (int)GetComponent<SpriteRenderer>().sprite.rect.height);
        int texWidth = texture.width;
        int texHeight = texture.height;

        pixels = GetComponent<SpriteRenderer>().sprite.texture.GetPixels(0, 0, texWidth, texHeight);


        for (int i = 0; i < newColoring.pixList.Count; i++)
        {
            int pixIndex = (int)newColoring.pixList[i];
            pixels[pixIndex].a = 0;

        }
        texture.SetPixels(pixels);
        texture.Apply();

        byte[] _bytes = texture.EncodeToPNG();
        Destroy(texture);

        string imageName = "mandala" + PlayerPrefs.GetInt("DesignNum");

        path = CreateFolder() + imageName;
        File.WriteAllBytes(path, _bytes);
        PlayerPrefs.SetInt("DesignNum", PlayerPrefs.GetInt("DesignNum") + 1);
        PlayerPrefs.Save();

        Debug.Log("done");

    }


    public void TakeScreenshot1()
    {
        Texture2D texture = new Texture2D((int)GetComponent<SpriteRenderer>().sprite.rect.width, (int)GetComponent<SpriteRenderer>().sprite.rect.height);
        int texWidth = texture.width;
        int texHeight = texture.height;

        pixels = GetComponent<SpriteRenderer>().sprite.texture.GetPixels(0, 0, texWidth, texHeight);



        texture.SetPixels(pixels);
        texture.Apply();

        byte[] _bytes = texture.EncodeToPNG();
        Destroy(texture);

        string imageName = "mandalaMagic" + PlayerPrefs.GetInt("DesignNumMagic");
        
        path = CreateFolder() + imageName;
        File.WriteAllBytes(path, _bytes);
        PlayerPrefs.SetInt("DesignNumMagic", PlayerPrefs.GetInt("DesignNumMagic") + 1);
        PlayerPrefs.Save();

        Debug.Log(string.Format("Took screenshot to: {0}", path));

        Debug.Log("done");

    }


    void LoadPic(int imageNo)
    {
        if (Directory.Exists(Application.persistentDataPath + "/../../../../DCIM/Snapshots/") == true)
        {
            string imageName  =  "mandala"+imageNo;
            string filePath = Application.persistentDataPath + "/../../../../DCIM/Snapshots/" + imageName;

            if (File.Exists(filePath))
            {

                byte[] _bytes = File.ReadAllBytes(filePath);//fileContent contains the file content (byte[])
                Texture2D _Texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGBA32, false);

                _Texture.LoadImage(_bytes);

                GetComponent<SpriteRenderer>().sprite = Sprite.Create(_Texture, GetComponent<SpriteRenderer>().sprite.rect, new Vector2(0.5f, 0.5f));
            }
            else
            {
                Debug.Log("image not exit");
            }
        }
        else
        {
            Debug.Log("directory not exit");
        }
    }
}
public static class TextureExtension
{
    public struct Point
    {
        public short x;
        public short y;

        public Point(short aX, short aY) { x = aX; y = aY; }
        public Point(int aX, int aY) { x = (short)aX; y = (short)aY; }
    }

    // in newcoloring ue ho rah hai 
    public static void FloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        int borderCoutner = 0;
        bool stopCount = false;

        Point point;
        //Size of texture
        int w = aTex.width;
        int h = aTex.height;

        //Get all pixels from texture
        Color[] colors = aTex.GetPixels();

        //Current color that we try to replace with aFillColor
        Color refCol = colors[aX + aY * w];

        //Linear buffer
        Queue<Point> nodes = new Queue<Point>();
        nodes.Enqueue(new Point(aX, aY));

        while (nodes.Count > 0)
        {
            //Check next node
            point = nodes.Dequeue();
            //Go right side (add y*h to find a correct pixel)


            for (int i = point.x; i < w; i++)
            {
                //Change a pixel color to target

                Color colorValue = colors[i + point.y * w];

                //If it's checked or not target color - break loop
                if (colorValue == aFillColor || colorValue == UnityEngine.Color.black)
                {
                    if (!stopCount)
                    {


                        if (borderCoutner < 5)
                        {
                            borderCoutner++;
                            AppController.isSameColor=true;
                        }
                        else
                        {
                            borderCoutner++;
                            stopCount = true;
                            AppController.isSameColor = false;
                        }
                    }
                    break;
                }
                colors[i + point.y * w] = aFillColor;
            


                //If upper pixel is not checked and not target, add it to queue
                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    // it will also tell us that is it equal to refCol color to check illusion

                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y + 1));
                        }
                    }
                }
                //If lower pixel is not checked and not target, add it to queue
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if ((colorValue == refCol || colorValue.a == 0))
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }




            }

            //Go left side doing the same step
            for (var i = point.x - 1; i >= 0; i--)
            {

                Color colorValue = colors[i + point.y * w];
                if (colorValue == aFillColor || colorValue == UnityEngine.Color.black)
                {


                    break;
                }
                colors[i + point.y * w] = aFillColor;

                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y + 1));
                        }

                    }
                }
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }
            }

        }

        //Set pixels at the standard pixel index free and call SetPixels for save state
        aTex.SetPixels(colors);
    }

    public static void FloodFillArea1(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        int borderCoutner = 0;
        bool stopCount = false;

        Point point;
        //Size of texture
        int w = aTex.width;
        int h = aTex.height;

        //Get all pixels from texture
        Color[] colors = aTex.GetPixels();

        //Current color that we try to replace with aFillColor
        Color refCol = colors[aX + aY * w];

        //Linear buffer
        Queue<Point> nodes = new Queue<Point>();
        nodes.Enqueue(new Point(aX, aY));

        while (nodes.Count > 0)
        {
            //Check next node
            point = nodes.Dequeue();
            //Go right side (add y*h to find a correct pixel)


            for (int i = point.x; i < w; i++)
            {
                //Change a pixel color to target

                Color colorValue = colors[i + point.y * w];

                //If it's checked or not target color - break loop
                if ((colorValue == aFillColor && colorValue.a != 0) || (colorValue == aFillColor || colorValue == UnityEngine.Color.black))
                {
                    if (!stopCount)
                    {


                        if (borderCoutner < 5)
                        {
                            borderCoutner++;
                            AppController.isSameColor = true;
                        }
                        else
                        {
                            borderCoutner++;
                            stopCount = true;
                            AppController.isSameColor = false;
                        }
                    }
                    break;
                }
                colors[i + point.y * w] = aFillColor;



                //If upper pixel is not checked and not target, add it to queue
                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    // it will also tell us that is it equal to refCol color to check illusion

                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y + 1));
                        }
                    }
                }
                //If lower pixel is not checked and not target, add it to queue
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if ((colorValue == refCol || colorValue.a == 0))
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }




            }

            //Go left side doing the same step
            for (var i = point.x - 1; i >= 0; i--)
            {

                Color colorValue = colors[i + point.y * w];
                if ((colorValue == aFillColor && colorValue.a != 0) || (colorValue == aFillColor || colorValue == UnityEngine.Color.black))
                {


                    break;
                }
                colors[i + point.y * w] = aFillColor;

                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y + 1));
                        }

                    }
                }
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }
            }

        }

        //Set pixels at the standard pixel index free and call SetPixels for save state
        aTex.SetPixels(colors);
    }




    // for magic work

    public static void FloodFillAreaForMagicWork(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        int borderCoutner = 0;
        bool stopCount = false;

        Point point;
        //Size of texture
        int w = aTex.width;
        int h = aTex.height;

        //Get all pixels from texture
        Color[] colors = aTex.GetPixels();

        //Current color that we try to replace with aFillColor
        Color refCol = colors[aX + aY * w];

        //Linear buffer
        Queue<Point> nodes = new Queue<Point>();
        nodes.Enqueue(new Point(aX, aY));

        while (nodes.Count > 0)
        {
            //Check next node
            point = nodes.Dequeue();
            //Go right side (add y*h to find a correct pixel)


            for (int i = point.x; i < w; i++)
            {
                //Change a pixel color to target

                Color colorValue = colors[i + point.y * w];

                //If it's checked or not target color - break loop
                if ((colorValue == aFillColor && colorValue.a != 0) || colorValue == UnityEngine.Color.white)
                {
                    if (!stopCount)
                    {


                        if (borderCoutner < 5)
                        {
                            borderCoutner++;
                            AppController.isSameColor = true;
                        }
                        else
                        {
                            borderCoutner++;
                            stopCount = true;
                            AppController.isSameColor = false;
                        }
                    }
                    break;
                }
                colors[i + point.y * w] = aFillColor;



                //If upper pixel is not checked and not target, add it to queue
                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    // it will also tell us that is it equal to refCol color to check illusion

                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y + 1));
                        }
                    }
                }
                //If lower pixel is not checked and not target, add it to queue
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if ((colorValue == refCol || colorValue.a == 0))
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }




            }

            //Go left side doing the same step
            for (var i = point.x - 1; i >= 0; i--)
            {

                Color colorValue = colors[i + point.y * w];
                if ((colorValue == aFillColor && colorValue.a != 0) || colorValue == UnityEngine.Color.white)
                {


                    break;
                }
                colors[i + point.y * w] = aFillColor;

                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y + 1));
                        }

                    }
                }
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }
            }

        }

        //Set pixels at the standard pixel index free and call SetPixels for save state
        aTex.SetPixels(colors);
    }

    public static void FloodFillAreaForMagicWork1(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        int borderCoutner = 0;
        bool stopCount = false;

        Point point;
        //Size of texture
        int w = aTex.width;
        int h = aTex.height;

        //Get all pixels from texture
        Color[] colors = aTex.GetPixels();

        //Current color that we try to replace with aFillColor
        Color refCol = colors[aX + aY * w];

        //Linear buffer
        Queue<Point> nodes = new Queue<Point>();
        nodes.Enqueue(new Point(aX, aY));

        while (nodes.Count > 0)
        {
            //Check next node
            point = nodes.Dequeue();
            //Go right side (add y*h to find a correct pixel)


            for (int i = point.x; i < w; i++)
            {
                //Change a pixel color to target

                Color colorValue = colors[i + point.y * w];

                //If it's checked or not target color - break loop
                if ((colorValue == aFillColor && colorValue.a != 0) || (colorValue == aFillColor || colorValue == UnityEngine.Color.white))
                {
                    if (!stopCount)
                    {


                        if (borderCoutner < 5)
                        {
                            borderCoutner++;
                            AppController.isSameColor = true;
                        }
                        else
                        {
                            borderCoutner++;
                            stopCount = true;
                            AppController.isSameColor = false;
                        }
                    }
                    break;
                }
                colors[i + point.y * w] = aFillColor;



                //If upper pixel is not checked and not target, add it to queue
                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    // it will also tell us that is it equal to refCol color to check illusion

                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y + 1));
                        }
                    }
                }
                //If lower pixel is not checked and not target, add it to queue
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if ((colorValue == refCol || colorValue.a == 0))
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }




            }

            //Go left side doing the same step
            for (var i = point.x - 1; i >= 0; i--)
            {

                Color colorValue = colors[i + point.y * w];
                if ((colorValue == aFillColor && colorValue.a != 0) || (colorValue == aFillColor || colorValue == UnityEngine.Color.white))
                {


                    break;
                }
                colors[i + point.y * w] = aFillColor;

                if (point.y + 1 < h)
                {
                    colorValue = colors[i + point.y * w + w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, point.y + 1));
                        }

                    }
                }
                if (point.y - 1 >= 0)
                {
                    colorValue = colors[i + point.y * w - w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, point.y - 1));
                        }
                    }
                }
            }

        }

        //Set pixels at the standard pixel index free and call SetPixels for save state
        aTex.SetPixels(colors);
    }


    public static void FloodFillBorder(this Texture2D aTex, int aX, int aY, Color aFillColor, Color aBorderColor)
    {
        //Size of texture
        int w = aTex.width;
        int h = aTex.height;

        //Get all pixels from texture
        Color[] colors = aTex.GetPixels();

        //2D array to remember checked pixels
        byte[] dif = new byte[colors.Length];

        //Current color that we try to replace with aFillColor
        Color refCol = aBorderColor;

        //Linear buffer
        Queue<Point> nodes = new Queue<Point>();
        nodes.Enqueue(new Point(aX, aY));
        while (nodes.Count > 0)
        {
            //Check next node
            var current = nodes.Dequeue();

            //Go right side (add y*h to find a correct pixel)
            for (var i = current.x; i < w; i++)
            {
                //If it's checked or not target color - break loop
                if (dif[i + current.y * w] > 0 || colors[i + current.y * w] == refCol)
                    break;
                //Change a pixel color to target
                colors[i + current.y * w] = aFillColor;
                //Remember that it was checked
                dif[i + current.y * w] = 1;

                //If upper pixel is not checked and not target, add it to queue
                if (current.y + 1 < h && dif[i + current.y * w + w] == 0 && colors[i + current.y * w + w] != refCol)
                    nodes.Enqueue(new Point(i, current.y + 1));
                //If lower pixel is not checked and not target, add it to queue
                if (current.y - 1 >= 0 && dif[i + current.y * w - w] == 0 && colors[i + current.y * w - w] != refCol)
                    nodes.Enqueue(new Point(i, current.y - 1));
            }

            //Go left side doing the same step
            for (int i = current.x - 1; i >= 0; i--)
            {
                if (dif[i + current.y * w] > 0 || colors[i + current.y * w] == refCol)
                    break;

                colors[i + current.y * w] = aFillColor;
                dif[i + current.y * w] = 1;

                if (current.y + 1 < h && dif[i + current.y * w + w] == 0 && colors[i + current.y * w + w] != refCol)
                    nodes.Enqueue(new Point(i, current.y + 1));
                if (current.y - 1 >= 0 && dif[i + current.y * w - w] == 0 && colors[i + current.y * w - w] != refCol)
                    nodes.Enqueue(new Point(i, current.y - 1));
            }
        }

        //Set pixels at the standard pixel index free and call SetPixels for save state
        aTex.SetPixels(colors);
    }

    public static void DragFloodFillArea(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        //Size of texture
        int w = aTex.width;
        int h = aTex.height;

        //Get all pixels from texture
        Color[] colors = aTex.GetPixels();

        //Current color that we try to replace with aFillColor
        Color refCol = colors[aX + aY * w];

        //Linear buffer
        Queue<Point> nodes = new Queue<Point>();
        nodes.Enqueue(new Point(aX, aY));
        while (nodes.Count > 0)
        {
            //Check next node
            var current = nodes.Dequeue();

            //Go right side (add y*h to find a correct pixel)
            for (var i = current.x; i < w; i++)
            {
                Color colorValue = colors[i + current.y * w];
                //If it's checked or not target color - break loop
                if ((colorValue != refCol && colorValue.a != 0) || colorValue == aFillColor)
                {
                    break;

                }
                colors[i + current.y * w] = aFillColor;

                //If upper pixel is not checked and not target, add it to queue
                if (current.y + 1 < h)
                {
                    colorValue = colors[i + current.y * w + w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, current.y + 1));
                        }
                    }
                }
                //If lower pixel is not checked and not target, add it to queue
                if (current.y - 1 >= 0)
                {
                    colorValue = colors[i + current.y * w - w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, current.y - 1));
                        }
                    }
                }
            }

            //Go left side doing the same step
            for (var i = current.x - 1; i >= 0; i--)
            {
                Color colorValue = colors[i + current.y * w];
                if (colorValue != refCol && colorValue.a != 0 || colorValue == aFillColor)
                {
                    break;
                }

                colors[i + current.y * w] = aFillColor;

                if (current.y + 1 < h)
                {
                    colorValue = colors[i + current.y * w + w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {
                            nodes.Enqueue(new Point(i, current.y + 1));
                        }

                    }
                }
                if (current.y - 1 >= 0)
                {
                    colorValue = colors[i + current.y * w - w];
                    if (colorValue == refCol || colorValue.a == 0)
                    {

                        if ((colorValue != aFillColor))
                        {

                            nodes.Enqueue(new Point(i, current.y - 1));
                        }
                    }
                }
            }
        }

        //Set pixels at the standard pixel index free and call SetPixels for save state
        aTex.SetPixels(colors);
    }
}
