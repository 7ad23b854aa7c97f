// Stand-in for UnityEngine's Texture, Texture2D, RenderTexture and ImageConversion: sizes, settings and real pixels, nothing on a GPU (the engine can't be had here).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public class Texture : Object
    {
        protected int m_Width;
        protected int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }

        public virtual int height { get { return m_Height; } set { m_Height = value; } }

        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        public TextureWrapMode wrapMode { get; set; }

        public int anisoLevel { get; set; } = 1;
    }

    public class Texture2D : Texture
    {
        private static Texture2D s_White;
        private Color[] pixels;
        private byte[] encoded;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// mipChain is ignored here and no mipmaps exist, unlike Unity.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Reinitialize(width, height);
        }

        public TextureFormat format { get; private set; }

        public static Texture2D whiteTexture
        {
            get
            {
                if (s_White == null)
                {
                    s_White = new Texture2D(4, 4);
                    s_White.SetPixels(new[] { Color.white, Color.white, Color.white, Color.white, Color.white, Color.white, Color.white, Color.white,
                        Color.white, Color.white, Color.white, Color.white, Color.white, Color.white, Color.white, Color.white });
                }
                return s_White;
            }
        }

        private void Reinitialize(int width, int height)
        {
            m_Width = Math.Max(0, width);
            m_Height = Math.Max(0, height);
            pixels = new Color[m_Width * m_Height];
            encoded = null;
        }

        public Color GetPixel(int x, int y)
        {
            if (pixels.Length == 0)
            {
                return Color.clear;
            }
            // Coordinates are always clamped here, whatever wrapMode is, while Unity repeats them
            // when wrapMode is Repeat; for example x of 5 on a 4-wide texture reads column 3 here.
            x = Mathf.Clamp(x, 0, m_Width - 1);
            y = Mathf.Clamp(y, 0, m_Height - 1);
            return pixels[y * m_Width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
            {
                pixels[y * m_Width + x] = color;
                encoded = null;
            }
        }

        public Color[] GetPixels()
        {
            return (Color[])pixels.Clone();
        }

        public void SetPixels(Color[] colors)
        {
            Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
            encoded = null;
        }

        // Reads from the active render texture, which holds what was cleared or blitted into it.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var active = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    SetPixel(destX + x, destY + y, active != null ? active.GetPixel((int)source.x + x, (int)source.y + y) : Color.clear);
                }
            }
        }

        public void Apply() { }

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }

        public byte[] GetRawTextureData()
        {
            // Always four bytes per pixel here, RGBA or, for ARGB32, ARGB, while Unity sizes the
            // data by format, so RGB24 would give three and Alpha8 one.
            var data = new byte[pixels.Length * 4];
            for (int i = 0; i < pixels.Length; i++)
            {
                Color32 c = pixels[i];
                if (format == TextureFormat.ARGB32)
                {
                    data[i * 4] = c.a; data[i * 4 + 1] = c.r; data[i * 4 + 2] = c.g; data[i * 4 + 3] = c.b;
                }
                else
                {
                    data[i * 4] = c.r; data[i * 4 + 1] = c.g; data[i * 4 + 2] = c.b; data[i * 4 + 3] = c.a;
                }
            }
            return data;
        }

        /// <summary>
        /// Accepts only PNG data here and takes just width and height from its IHDR chunk, leaving
        /// every pixel clear and format unchanged, while Unity decodes the pixels and also reads
        /// JPG.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G')
            {
                return false;
            }
            Reinitialize(ReadInt(data, 16), ReadInt(data, 20));
            encoded = data;
            return true;
        }

        public byte[] EncodeToPNG()
        {
            // After LoadImage, with no pixel set since, the loaded bytes come back unchanged here,
            // while Unity always encodes the current pixels.
            if (encoded != null)
            {
                return encoded;
            }
            var raw = new MemoryStream();
            for (int y = m_Height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < m_Width; x++)
                {
                    Color32 c = pixels[y * m_Width + x];
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            var idat = new MemoryStream();
            using (var z = new ZLibStream(idat, CompressionLevel.Optimal, true))
            {
                raw.Position = 0;
                raw.CopyTo(z);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new List<byte>();
            header.AddRange(BigEndian(m_Width));
            header.AddRange(BigEndian(m_Height));
            header.AddRange(new byte[] { 8, 6, 0, 0, 0 });
            WriteChunk(png, "IHDR", header.ToArray());
            WriteChunk(png, "IDAT", idat.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static int ReadInt(byte[] data, int offset)
        {
            return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++)
            {
                body[i] = (byte)type[i];
            }
            Array.Copy(data, 0, body, 4, data.Length);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            stream.Write(BigEndian(data.Length), 0, 4);
            stream.Write(body, 0, body.Length);
            stream.Write(BigEndian((int)~crc), 0, 4);
        }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(Texture2D tex, byte[] data)
        {
            return tex.LoadImage(data);
        }
    }

    public class RenderTexture : Texture
    {
        private Color[] pixels;

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format = RenderTextureFormat.Default)
        {
            m_Width = width;
            m_Height = height;
            this.depth = depth;
            this.format = format;
        }

        // What Graphics.Blit and GL.Clear leave in it, for Texture2D.ReadPixels (no shader runs here);
        // clear until something is drawn.
        internal Color GetPixel(int x, int y)
        {
            return pixels != null && x >= 0 && y >= 0 && x < m_Width && y < m_Height ? pixels[y * m_Width + x] : Color.clear;
        }

        internal void Fill(Color color)
        {
            pixels = new Color[Math.Max(0, m_Width) * Math.Max(0, m_Height)];
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = color;
            }
        }

        // Nearest-texel copy of the source, scaled to this texture's size.
        internal void CopyFrom(Texture source)
        {
            var texture2D = source as Texture2D;
            var renderTexture = source as RenderTexture;
            if (texture2D == null && renderTexture == null)
            {
                return;
            }
            var copied = new Color[Math.Max(0, m_Width) * Math.Max(0, m_Height)];
            for (int y = 0; y < m_Height; y++)
            {
                for (int x = 0; x < m_Width; x++)
                {
                    int sx = x * source.width / m_Width;
                    int sy = y * source.height / m_Height;
                    copied[y * m_Width + x] = texture2D != null ? texture2D.GetPixel(sx, sy) : renderTexture.GetPixel(sx, sy);
                }
            }
            pixels = copied;
        }

        public static RenderTexture active { get; set; }

        public int depth { get; set; }

        public RenderTextureFormat format { get; set; }

        public int antiAliasing { get; set; } = 1;

        /// <summary>
        /// A new texture each call here and readWrite is ignored, while Unity reuses pooled
        /// textures of matching settings; for the same reason ReleaseTemporary below does nothing.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default,
            RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1)
        {
            return new RenderTexture(width, height, depthBuffer, format) { antiAliasing = antiAliasing };
        }

        public static void ReleaseTemporary(RenderTexture temp) { }

        public void DiscardContents() { }
    }
}
