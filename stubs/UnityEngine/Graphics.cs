/*
 * Stand-in for Unity's textures, sprites, fonts, cameras and renderers. Texture2D holds real
 * pixels (row 0 at the bottom, as Unity's) and reads and writes PNG through StbImageSharp and
 * StbImageWriteSharp. There is no renderer: a camera's Render leaves its target's pixels as they are.
 */
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        Color[] pixels;
        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels(int miplevel) => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors, int miplevel) => pixels = (Color[])colors.Clone();
        /// <summary>
        /// Apply is empty here because GetPixels and EncodeToPNG read the array directly, whereas
        /// Unity's Apply uploads the pixels to the GPU.
        /// </summary>
        public void Apply() { }

        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
            float tx = fx - x, ty = fy - y;
            Color Mix(Color a, Color b, float t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
            return Mix(Mix(Pixel(x, y), Pixel(x + 1, y), tx), Mix(Pixel(x, y + 1), Pixel(x + 1, y + 1), tx), ty);
        }

        Color Pixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

        public void ReadPixels(Rect source, int destX, int destY)
        {
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    pixels[(destY + y) * width + destX + x] = from.pixels[((int)source.y + y) * from.width + (int)source.x + x];
        }

        public byte[] EncodeToPNG()
        {
            byte[] data = new byte[width * height * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color c = pixels[(height - 1 - i / width) * width + i % width];
                data[i * 4] = Byte(c.r);
                data[i * 4 + 1] = Byte(c.g);
                data[i * 4 + 2] = Byte(c.b);
                data[i * 4 + 3] = Byte(c.a);
            }
            using MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }

        static byte Byte(float f) => (byte)Math.Round(Math.Clamp(f, 0, 1) * 255);

        // Takes the image's size, as Unity's does.
        public bool LoadImage(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            width = image.Width;
            height = image.Height;
            pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                byte[] d = image.Data;
                pixels[(height - 1 - i / width) * width + i % width] = new Color(d[i * 4] / 255f, d[i * 4 + 1] / 255f, d[i * 4 + 2] / 255f, d[i * 4 + 3] / 255f);
            }
            // LoadImage here always returns true whenever it returns, whereas Unity's returns
            // false for data it cannot read.
            return true;
        }
    }

    public class RenderTexture : Object
    {
        internal readonly Color[] pixels;
        internal readonly int width;
        public static RenderTexture active { get; set; }

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            pixels = new Color[width * height];
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Sprite.Create here ignores all three arguments and gives a sprite with no texture,
        /// unlike Unity's, which builds the sprite from them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public class Font : Object { }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;
        public RenderTexture targetTexture;

        public void Render() { }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
