// Stand-in helper (no Unity counterpart) for Texture2D: reads a PNG's or JPEG's size from its header,
// decodes plain PNGs (8-bit, not interlaced) into pixels, and writes pixels as a PNG (zlib through
// System.IO.Compression) or a baseline JPEG. Pixel rows run bottom-up, as Unity's do.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Tells the formats apart by their leading signature bytes, then reads a PNG's size from fixed
    /// IHDR offsets or walks a JPEG's marker segments until it reaches a frame header. DecodePng
    /// gathers every IDAT chunk, inflates them, undoes each row's filter against the row before
    /// using two swapped buffers, and stores rows flipped. EncodePng writes the bottom row first
    /// into IHDR, IDAT and IEND chunks, each with a CRC. EncodeJpeg builds scaled quantisation
    /// tables and Huffman codes, then codes each 8x8 block's three components through Fdct, zigzag
    /// order and run-length coding in BitWriter.
    /// </summary>
    internal static class ImageCodec
    {
        internal static bool IsPng(byte[] b)
        {
            return b != null && b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
        }

        internal static bool IsJpeg(byte[] b)
        {
            return b != null && b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8;
        }

        internal static bool ReadSize(byte[] b, out int w, out int h)
        {
            w = h = 0;
            if (IsPng(b))
            {
                w = BigEndian(b, 16);
                h = BigEndian(b, 20);
                return w > 0 && h > 0;
            }
            if (IsJpeg(b))
            {
                int i = 2;
                while (i + 9 < b.Length)
                {
                    if (b[i] != 0xFF) { i++; continue; }
                    int m = b[i + 1];
                    if (m == 0xFF) { i++; continue; }
                    if (m == 0xD8 || m == 0x01 || (m >= 0xD0 && m <= 0xD7)) { i += 2; continue; }
                    int len = (b[i + 2] << 8) | b[i + 3];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = (b[i + 5] << 8) | b[i + 6];
                        w = (b[i + 7] << 8) | b[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        static int BigEndian(byte[] b, int o)
        {
            return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];
        }

        // ---- PNG ----

        static uint[] crcTable;

        static uint Crc(byte[] b, int off, int len, uint crc = 0xFFFFFFFF)
        {
            if (crcTable == null)
            {
                uint[] t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                crcTable = t;
            }
            for (int i = 0; i < len; i++) crc = crcTable[(crc ^ b[off + i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = { (byte)(data.Length >> 24), (byte)(data.Length >> 16), (byte)(data.Length >> 8), (byte)data.Length,
                (byte)type[0], (byte)type[1], (byte)type[2], (byte)type[3] };
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = Crc(head, 4, 4);
            crc = Crc(data, 0, data.Length, crc) ^ 0xFFFFFFFF;
            s.Write(new[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc }, 0, 4);
        }

        /// <summary>
        /// Always writes 8-bit RGBA with an alpha channel, whatever texture the pixels came from,
        /// while Unity's EncodeToPNG leaves alpha out for an RGB24 texture.
        /// </summary>
        internal static byte[] EncodePng(int w, int h, Color[] px)
        {
            MemoryStream o = new MemoryStream();
            o.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = { (byte)(w >> 24), (byte)(w >> 16), (byte)(w >> 8), (byte)w, (byte)(h >> 24), (byte)(h >> 16), (byte)(h >> 8), (byte)h, 8, 6, 0, 0, 0 };
            Chunk(o, "IHDR", ihdr);
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + w * 4];
                for (int y = h - 1; y >= 0; y--)
                {
                    for (int x = 0; x < w; x++)
                    {
                        Color32 c = px[y * w + x];
                        row[1 + x * 4] = c.r; row[2 + x * 4] = c.g; row[3 + x * 4] = c.b; row[4 + x * 4] = c.a;
                    }
                    zs.Write(row, 0, row.Length);
                }
            }
            Chunk(o, "IDAT", z.ToArray());
            Chunk(o, "IEND", new byte[0]);
            return o.ToArray();
        }

        /// <summary>Pixels of an 8-bit, non-interlaced PNG of the given size; null for anything else.</summary>
        internal static Color[] DecodePng(byte[] b, int w, int h)
        {
            try
            {
                if (!IsPng(b)) return null;
                int depth = b[24], type = b[25], interlace = b[28];
                // PNGs with 1, 2, 4 or 16 bits per sample, or interlaced ones, give null here,
                // where Unity's LoadImage decodes them.
                if (depth != 8 || interlace != 0) return null;
                int channels = type == 0 ? 1 : type == 2 ? 3 : type == 3 ? 1 : type == 4 ? 2 : type == 6 ? 4 : 0;
                if (channels == 0) return null;
                MemoryStream idat = new MemoryStream();
                byte[] palette = null, trns = null;
                int i = 8;
                while (i + 8 <= b.Length)
                {
                    int len = BigEndian(b, i);
                    string ct = new string(new[] { (char)b[i + 4], (char)b[i + 5], (char)b[i + 6], (char)b[i + 7] });
                    if (ct == "IDAT") idat.Write(b, i + 8, len);
                    else if (ct == "PLTE") { palette = new byte[len]; Array.Copy(b, i + 8, palette, 0, len); }
                    else if (ct == "tRNS") { trns = new byte[len]; Array.Copy(b, i + 8, trns, 0, len); }
                    else if (ct == "IEND") break;
                    i += 12 + len;
                }
                idat.Position = 0;
                int stride = w * channels;
                byte[] raw = new byte[(stride + 1) * h];
                using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress))
                {
                    int read = 0, n;
                    while (read < raw.Length && (n = zs.Read(raw, read, raw.Length - read)) > 0) read += n;
                    if (read < raw.Length) return null;
                }
                byte[] prev = new byte[stride], cur = new byte[stride];
                Color[] px = new Color[w * h];
                for (int y = 0; y < h; y++)
                {
                    int f = raw[y * (stride + 1)];
                    Array.Copy(raw, y * (stride + 1) + 1, cur, 0, stride);
                    for (int x = 0; x < stride; x++)
                    {
                        int a = x >= channels ? cur[x - channels] : 0, up = prev[x], c = x >= channels ? prev[x - channels] : 0;
                        int v = cur[x];
                        switch (f)
                        {
                            case 1: v += a; break;
                            case 2: v += up; break;
                            case 3: v += (a + up) / 2; break;
                            case 4:
                                int p = a + up - c, pa = Math.Abs(p - a), pb = Math.Abs(p - up), pc = Math.Abs(p - c);
                                v += (pa <= pb && pa <= pc) ? a : pb <= pc ? up : c;
                                break;
                        }
                        cur[x] = (byte)v;
                    }
                    int row = h - 1 - y;
                    for (int x = 0; x < w; x++)
                    {
                        int o = x * channels;
                        Color32 c32;
                        switch (type)
                        {
                            case 0: c32 = new Color32(cur[o], cur[o], cur[o], 255); break;
                            case 2: c32 = new Color32(cur[o], cur[o + 1], cur[o + 2], 255); break;
                            case 3:
                                int idx = cur[o];
                                c32 = palette != null && idx * 3 + 2 < palette.Length
                                    ? new Color32(palette[idx * 3], palette[idx * 3 + 1], palette[idx * 3 + 2], trns != null && idx < trns.Length ? trns[idx] : (byte)255)
                                    : new Color32(0, 0, 0, 255);
                                break;
                            case 4: c32 = new Color32(cur[o], cur[o], cur[o], cur[o + 1]); break;
                            default: c32 = new Color32(cur[o], cur[o + 1], cur[o + 2], cur[o + 3]); break;
                        }
                        px[row * w + x] = c32;
                    }
                    byte[] t = prev; prev = cur; cur = t;
                }
                return px;
            }
            catch (Exception)
            {
                return null;
            }
        }

        // ---- JPEG (baseline, 4:4:4, the standard luminance tables for all three components) ----

        static readonly int[] zigzag = {
            0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5, 12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
            35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51, 58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63 };
        static readonly int[] stdQuant = {
            16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55, 14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92, 49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99 };
        static readonly byte[] dcBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
        static readonly byte[] dcVals = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        static readonly byte[] acBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
        static readonly byte[] acVals = {
            0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07,
            0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08, 0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0,
            0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
            0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49,
            0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69,
            0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89,
            0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7,
            0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5,
            0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xe1, 0xe2,
            0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8,
            0xf9, 0xfa };

        sealed class BitWriter
        {
            readonly MemoryStream o;
            int acc, n;
            public BitWriter(MemoryStream o) { this.o = o; }
            public void Put(int code, int len)
            {
                for (int i = len - 1; i >= 0; i--)
                {
                    acc = (acc << 1) | ((code >> i) & 1);
                    if (++n == 8) { Flush8(); }
                }
            }
            void Flush8()
            {
                o.WriteByte((byte)acc);
                if (acc == 0xFF) o.WriteByte(0);
                acc = 0; n = 0;
            }
            public void Finish() { while (n != 0) Put(1, 1); }
        }

        static void Codes(byte[] bits, byte[] vals, int[] code, int[] size)
        {
            int c = 0, k = 0;
            for (int len = 1; len <= 16; len++)
            {
                for (int i = 0; i < bits[len - 1]; i++) { code[vals[k]] = c; size[vals[k]] = len; c++; k++; }
                c <<= 1;
            }
        }

        static void Marker(MemoryStream o, int m, byte[] data)
        {
            o.WriteByte(0xFF); o.WriteByte((byte)m);
            o.WriteByte((byte)((data.Length + 2) >> 8)); o.WriteByte((byte)(data.Length + 2));
            o.Write(data, 0, data.Length);
        }

        static int Category(int v)
        {
            v = Math.Abs(v);
            int n = 0;
            while (v > 0) { n++; v >>= 1; }
            return n;
        }

        internal static byte[] EncodeJpeg(int w, int h, Color[] px, int quality)
        {
            quality = Math.Max(1, Math.Min(100, quality));
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            int[] q = new int[64];
            for (int i = 0; i < 64; i++) q[i] = Math.Max(1, Math.Min(255, (stdQuant[i] * scale + 50) / 100));
            int[] dcCode = new int[256], dcSize = new int[256], acCode = new int[256], acSize = new int[256];
            Codes(dcBits, dcVals, dcCode, dcSize);
            Codes(acBits, acVals, acCode, acSize);

            MemoryStream o = new MemoryStream();
            o.WriteByte(0xFF); o.WriteByte(0xD8);
            Marker(o, 0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            byte[] dqt = new byte[65];
            for (int i = 0; i < 64; i++) dqt[1 + i] = (byte)q[zigzag[i]];
            Marker(o, 0xDB, dqt);
            Marker(o, 0xC0, new byte[] { 8, (byte)(h >> 8), (byte)h, (byte)(w >> 8), (byte)w, 3, 1, 0x11, 0, 2, 0x11, 0, 3, 0x11, 0 });
            List<byte> dht = new List<byte> { 0x00 };
            dht.AddRange(dcBits); dht.AddRange(dcVals);
            dht.Add(0x10); dht.AddRange(acBits); dht.AddRange(acVals);
            Marker(o, 0xC4, dht.ToArray());
            Marker(o, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 });

            BitWriter bw = new BitWriter(o);
            int[] pred = new int[3];
            float[] blk = new float[64], tmp = new float[64];
            for (int by = 0; by < h; by += 8)
                for (int bx = 0; bx < w; bx += 8)
                    for (int comp = 0; comp < 3; comp++)
                    {
                        for (int y = 0; y < 8; y++)
                            for (int x = 0; x < 8; x++)
                            {
                                int sx = Math.Min(bx + x, w - 1), sy = Math.Min(by + y, h - 1);
                                Color32 c = px.Length > 0 ? px[(h - 1 - sy) * w + sx] : new Color32(0, 0, 0, 255);
                                float r = c.r, g = c.g, b = c.b;
                                float v = comp == 0 ? 0.299f * r + 0.587f * g + 0.114f * b
                                    : comp == 1 ? -0.168736f * r - 0.331264f * g + 0.5f * b + 128f
                                    : 0.5f * r - 0.418688f * g - 0.081312f * b + 128f;
                                blk[y * 8 + x] = v - 128f;
                            }
                        Fdct(blk, tmp);
                        int[] coef = new int[64];
                        for (int i = 0; i < 64; i++) coef[i] = (int)Math.Round(tmp[zigzag[i]] / q[zigzag[i]]);
                        int diff = coef[0] - pred[comp];
                        pred[comp] = coef[0];
                        int cat = Category(diff);
                        bw.Put(dcCode[cat], dcSize[cat]);
                        if (cat > 0) bw.Put(diff < 0 ? diff + (1 << cat) - 1 : diff, cat);
                        int run = 0;
                        for (int i = 1; i < 64; i++)
                        {
                            if (coef[i] == 0) { run++; continue; }
                            while (run > 15) { bw.Put(acCode[0xF0], acSize[0xF0]); run -= 16; }
                            int v = coef[i], s = Category(v), sym = (run << 4) | s;
                            bw.Put(acCode[sym], acSize[sym]);
                            bw.Put(v < 0 ? v + (1 << s) - 1 : v, s);
                            run = 0;
                        }
                        if (run > 0) bw.Put(acCode[0], acSize[0]);
                    }
            bw.Finish();
            o.WriteByte(0xFF); o.WriteByte(0xD9);
            return o.ToArray();
        }

        static double[] cosTable;

        /// <summary>Separable 8x8 forward DCT (JPEG's scaling).</summary>
        static void Fdct(float[] inp, float[] outp)
        {
            if (cosTable == null)
            {
                double[] t = new double[64];
                for (int u = 0; u < 8; u++)
                    for (int x = 0; x < 8; x++)
                        t[u * 8 + x] = (u == 0 ? Math.Sqrt(0.125) : 0.5) * Math.Cos((2 * x + 1) * u * Math.PI / 16);
                cosTable = t;
            }
            double[] rows = new double[64];
            for (int y = 0; y < 8; y++)
                for (int u = 0; u < 8; u++)
                {
                    double s = 0;
                    for (int x = 0; x < 8; x++) s += inp[y * 8 + x] * cosTable[u * 8 + x];
                    rows[y * 8 + u] = s;
                }
            for (int u = 0; u < 8; u++)
                for (int v = 0; v < 8; v++)
                {
                    double s = 0;
                    for (int y = 0; y < 8; y++) s += rows[y * 8 + u] * cosTable[v * 8 + y];
                    outp[v * 8 + u] = (float)s;
                }
        }
    }
}
