// Stand-in of Unity's Texture, Texture2D and RenderTexture: plain value holders. A Texture2D keeps the
// image bytes given to LoadImage (its size read from the PNG or JPEG header; a PNG's pixels are decoded
// when asked for) and the pixels given to SetPixel(s)/ReadPixels. EncodeToPNG/EncodeToJPG give back the
// kept image while no pixel was set, else encode the pixels. Nothing is drawn: pixels never set are
// clear, and ReadPixels reads the screen as opaque black.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10,
        DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18,
        RGFloat = 19, RGBAFloat = 20, YUY2 = 21, DXT1Crunched = 28, DXT5Crunched = 29, PVRTC_RGB2 = 30,
        PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ATC_RGB4 = 35, ATC_RGBA8 = 36,
        EAC_R = 41, EAC_R_SIGNED = 42, EAC_RG = 43, EAC_RG_SIGNED = 44, ETC2_RGB = 45, ETC2_RGBA1 = 46,
        ETC2_RGBA8 = 47, ASTC_RGB_4x4 = 48, ASTC_RGBA_4x4 = 54, ETC_RGB4_3DS = 60, ETC_RGBA8_3DS = 61
    }

    public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2, MirrorOnce = 3 }

    public class Texture : Object
    {
        internal int m_Width;
        internal int m_Height;

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private TextureFormat m_Format;
        private byte[] m_Image;      // encoded bytes given to LoadImage
        private Color[] m_Pixels;    // the pixels (null: not made yet)
        private bool m_Changed;      // pixels set since the image was given
        private Texture2D m_Owner;   // the texture whose own pixels m_Pixels are (a copy by Instantiate shares them until it changes them)

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture dimensions must be positive");
            m_Width = width;
            m_Height = height;
            m_Format = format;
        }

        /// <summary>Keeps the bytes and takes the size from a PNG or JPEG header; false if neither.</summary>
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }

        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            int w, h;
            if (data == null || !ImageCodec.ReadSize(data, out w, out h)) return false;
            m_Image = (byte[])data.Clone();
            m_Pixels = null;
            m_Changed = false;
            m_Width = w;
            m_Height = h;
            m_Format = ImageCodec.IsPng(data) ? TextureFormat.ARGB32 : TextureFormat.RGB24;
            return true;
        }

        public byte[] EncodeToPNG()
        {
            if (!m_Changed && m_Image != null && ImageCodec.IsPng(m_Image)) return (byte[])m_Image.Clone();
            return ImageCodec.EncodePng(m_Width, m_Height, Pixels());
        }

        public byte[] EncodeToJPG() { return EncodeToJPG(75); }

        public byte[] EncodeToJPG(int quality)
        {
            if (!m_Changed && m_Image != null && ImageCodec.IsJpeg(m_Image)) return (byte[])m_Image.Clone();
            return ImageCodec.EncodeJpeg(m_Width, m_Height, Pixels(), quality);
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            OwnPixels()[y * m_Width + x] = color;
        }

        public Color[] GetPixels() { return (Color[])Pixels().Clone(); }

        public void SetPixels(Color[] colors)
        {
            if (colors == null) throw new ArgumentException("colors must not be null");
            if (colors.Length < m_Width * m_Height) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, OwnPixels(), m_Width * m_Height);
        }

        /// <summary>Copies from the screen, where nothing is drawn: the block reads as opaque black.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            int w = (int)source.width, h = (int)source.height;
            for (int j = 0; j < h; j++)
                for (int i = 0; i < w; i++)
                    SetPixel(destX + i, destY + j, new Color(0, 0, 0, 1));
        }

        public void Apply() { Apply(true, false); }

        public void Apply(bool updateMipmaps) { Apply(updateMipmaps, false); }

        /// <summary>Uploads to the graphics card, which is not there: the pixels stay as set.</summary>
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        /// <summary>The pixel array, made on first use: the kept PNG decoded, or clear.</summary>
        private Color[] Pixels()
        {
            if (m_Pixels == null || m_Pixels.Length != m_Width * m_Height)
            {
                Color[] px = null;
                if (m_Image != null) px = ImageCodec.DecodePng(m_Image, m_Width, m_Height);
                m_Pixels = px ?? new Color[m_Width * m_Height];
                m_Owner = this;
            }
            return m_Pixels;
        }

        /// <summary>The pixel array, to be changed.</summary>
        private Color[] OwnPixels()
        {
            Color[] px = Pixels();
            m_Changed = true;
            if (m_Owner != this)
            {
                m_Pixels = px = (Color[])px.Clone();
                m_Owner = this;
            }
            return px;
        }
    }

    public class RenderTexture : Texture
    {
    }
}
