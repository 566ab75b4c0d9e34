// Stands in for Unity: textures (8-bit channels, PNG through StbImageSharp and StbImageWriteSharp),
// sprites, renderers, the orthographic camera, the animator, audio and particles. Nothing is
// drawn or heard: the screen reads blank, and each Play is logged.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGB24, RGBA32, ARGB32 }

    public class Texture2D : Object
    {
        byte[] data;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height) { Resize(width, height); }
        /// <summary>
        /// format and mipChain are ignored: every texture keeps four 8-bit channels. An RGB24
        /// texture here stores and returns alpha, while Unity's RGB24 has none and reads alpha as
        /// 1.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        void Resize(int w, int h) { width = w; height = h; data = new byte[w * h * 4]; }

        static byte Store(float v) { return (byte)Math.Round(Math.Clamp(v, 0f, 1f) * 255f); }

        Color Read(int i) { return new Color(data[i * 4] / 255f, data[i * 4 + 1] / 255f, data[i * 4 + 2] / 255f, data[i * 4 + 3] / 255f); }

        void Write(int i, Color c) { data[i * 4] = Store(c.r); data[i * 4 + 1] = Store(c.g); data[i * 4 + 2] = Store(c.b); data[i * 4 + 3] = Store(c.a); }

        public Color GetPixel(int x, int y) { return Read(Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)); }

        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) Write(y * width + x, color); }

        public Color[] GetPixels() { return GetPixels(0, 0, width, height); }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Check(x, y, blockWidth, blockHeight);
            Color[] colors = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
                for (int col = 0; col < blockWidth; col++) colors[row * blockWidth + col] = Read((y + row) * width + x + col);
            return colors;
        }

        public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            Check(x, y, blockWidth, blockHeight);
            if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("SetPixels: too few colors");
            for (int row = 0; row < blockHeight; row++)
                for (int col = 0; col < blockWidth; col++) Write((y + row) * width + x + col, colors[row * blockWidth + col]);
        }

        void Check(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height)
                throw new ArgumentException("Texture rectangle is out of bounds (" + x + ", " + y + ", " + w + ", " + h + ")");
        }

        /// <summary>
        /// Both Apply overloads do nothing here, since GetPixel and SetPixel share one array. In
        /// Unity, Apply uploads SetPixel changes to the GPU.
        /// </summary>
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }

        /// <summary>Reads the screen, which the stand-in never draws: the pixels stay blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        // PNG rows run top to bottom, Unity's from the bottom: both ways flip them.
        byte[] Flipped(byte[] rows, int w, int h)
        {
            byte[] flipped = new byte[rows.Length];
            for (int y = 0; y < h; y++) Array.Copy(rows, y * w * 4, flipped, (h - 1 - y) * w * 4, w * 4);
            return flipped;
        }

        public byte[] EncodeToPNG()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(Flipped(data, width, height), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Always answers true here, unlike Unity, whose LoadImage returns false for bytes it
        /// cannot decode.
        /// </summary>
        public bool LoadImage(byte[] bytes)
        {
            ImageResult image = ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            data = Flipped(image.Data, image.Width, image.Height);
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }

        /// <summary>
        /// pivot is ignored in this stub; a Unity sprite keeps it as its pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture.name };
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class ParticleSystem : Component { }

    public class ParticleEmitter : Component { }

    public class Camera : Behaviour
    {
        float? fixedAspect;
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

        /// <summary>The enabled camera of an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject o in Host.objects)
                    if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        float ViewWidth { get { return 2 * orthographicSize * aspect; } }
        float ViewHeight { get { return 2 * orthographicSize; } }

        /// <summary>
        /// Every camera is treated as orthographic and unrotated, scaling x and y by the view size
        /// around its position. Unity's new cameras are perspective, and Unity takes rotation into
        /// account.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / ViewWidth + 0.5f) * Screen.width, ((p.y - c.y) / ViewHeight + 0.5f) * Screen.height, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * ViewWidth, c.y + (p.y / Screen.height - 0.5f) * ViewHeight, c.z + p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host-facing: every trigger set, in order (the stand-in plays no clips).</summary>
        public readonly List<string> Triggers = new List<string>();
        public void SetTrigger(string name) { Triggers.Add(name); }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        internal static AudioClip FromWav(string name, byte[] wav)
        {
            int channels = BitConverter.ToInt16(wav, 22), rate = BitConverter.ToInt32(wav, 24), bits = BitConverter.ToInt16(wav, 34);
            int at = 12, size = 0;
            while (at + 8 <= wav.Length)
            {
                size = BitConverter.ToInt32(wav, at + 4);
                if (wav[at] == 'd' && wav[at + 1] == 'a' && wav[at + 2] == 't' && wav[at + 3] == 'a') break;
                at += 8 + size;
            }
            return new AudioClip { name = name, length = (float)size / (rate * channels * (bits / 8)) };
        }
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        float startedAt;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        public bool isPlaying { get { return playing && clip && (loop || Time.time - startedAt < clip.length); } }

        public void Play()
        {
            if (!clip) return;
            playing = true;
            startedAt = Time.time;
            Debug.Log("AudioSource plays " + clip.name + " on " + name);
        }

        public void Stop() { playing = false; }
    }
}
