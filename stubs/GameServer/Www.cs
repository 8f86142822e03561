// Stand-in helper of the game server stand-in: what it serves, made from a www folder at start.
//  - a file is served at its path under the folder; a text file (.json .xml .txt .lua .csv .html)
//    is a template: {HOST} {HTTP} {HTTPS} {IP} {PORT} {GAME_PORT} {CHAT_PORT} become the server's
//    own values, and {CRC:name} {SIZE:name} {SIZE_KB:name} the CRC-32 (eight upper-case hex
//    digits), byte size and size in KB (rounded up) of the item "name" in the same folder;
//  - a folder whose name ends in .zip or .pkg is served as a zip of its files (entries sorted, fixed
//    times, text files filled in as above), so packages and the server list are made at start and
//    their CRC and size are never written by hand.
// Tests may replace an item (Put) or make a path fail with a status (Fail) while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace LoopbackServer
{
    public sealed class Www
    {
        static readonly string[] textExts = { ".json", ".xml", ".txt", ".lua", ".csv", ".html", ".htm" };
        static readonly DateTimeOffset fixedTime = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero);

        readonly string root;
        readonly Dictionary<string, string> values;
        readonly Dictionary<string, byte[]> made = new Dictionary<string, byte[]>();
        readonly Dictionary<string, int> failures = new Dictionary<string, int>();
        readonly HashSet<string> making = new HashSet<string>();

        public Www(string folder, Dictionary<string, string> placeholders)
        {
            root = Path.GetFullPath(folder);
            values = placeholders;
            if (!Directory.Exists(root)) throw new DirectoryNotFoundException("www folder not found: " + root);
            foreach (string rel in Items("")) Make(rel);
        }

        /// <summary>The servable items (relative paths with '/') under the folder rel.</summary>
        IEnumerable<string> Items(string rel)
        {
            string dir = Full(rel);
            foreach (string f in Directory.GetFiles(dir)) yield return Join(rel, Path.GetFileName(f));
            foreach (string d in Directory.GetDirectories(dir))
            {
                string name = Path.GetFileName(d);
                if (IsArchive(name)) yield return Join(rel, name);
                else foreach (string r in Items(Join(rel, name))) yield return r;
            }
        }

        static string Join(string a, string b) { return a.Length == 0 ? b : a + "/" + b; }
        string Full(string rel) { return rel.Length == 0 ? root : Path.Combine(root, rel.Replace('/', Path.DirectorySeparatorChar)); }
        static bool IsArchive(string name) { return name.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".pkg", StringComparison.OrdinalIgnoreCase); }
        static bool IsText(string name) { return Array.IndexOf(textExts, Path.GetExtension(name).ToLowerInvariant()) >= 0; }

        byte[] Make(string rel)
        {
            lock (made)
            {
                byte[] b;
                if (made.TryGetValue(rel, out b)) return b;
                if (!making.Add(rel)) throw new InvalidDataException("www: " + rel + " refers to itself");
                try
                {
                    string full = Full(rel);
                    if (Directory.Exists(full) && IsArchive(rel)) b = Zip(full, Dir(rel));
                    else if (File.Exists(full)) b = IsText(rel) ? Encoding.UTF8.GetBytes(Fill(File.ReadAllText(full), Dir(rel))) : File.ReadAllBytes(full);
                    else return null;
                    made[rel] = b;
                    return b;
                }
                finally { making.Remove(rel); }
            }
        }

        static string Dir(string rel) { int i = rel.LastIndexOf('/'); return i < 0 ? "" : rel.Substring(0, i); }

        /// <summary>Fills in the placeholders of a text that sits in the folder dir.</summary>
        public string Fill(string text, string dir = "")
        {
            foreach (KeyValuePair<string, string> kv in values) text = text.Replace(kv.Key, kv.Value);
            return Regex.Replace(text, @"\{(CRC|SIZE|SIZE_KB):([^}]+)\}", m =>
            {
                string rel = Join(dir, m.Groups[2].Value);
                byte[] b = Make(rel);
                if (b == null) throw new FileNotFoundException("www: " + m.Value + " names no item", rel);
                switch (m.Groups[1].Value)
                {
                    case "CRC": return Crc32.Text(b);
                    case "SIZE": return b.Length.ToString();
                    default: return ((b.Length + 1023) / 1024).ToString();
                }
            });
        }

        byte[] Zip(string folder, string dir)
        {
            List<string> files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    foreach (string f in files)
                    {
                        string name = Path.GetRelativePath(folder, f).Replace(Path.DirectorySeparatorChar, '/');
                        byte[] data = IsText(f) ? Encoding.UTF8.GetBytes(Fill(File.ReadAllText(f), dir)) : File.ReadAllBytes(f);
                        ZipArchiveEntry e = zip.CreateEntry(name, CompressionLevel.Optimal);
                        e.LastWriteTime = fixedTime;
                        using (Stream s = e.Open()) s.Write(data, 0, data.Length);
                    }
                }
                return ms.ToArray();
            }
        }

        /// <summary>The bytes served at rel (no leading '/'), or null.</summary>
        public byte[] Get(string rel)
        {
            lock (made)
            {
                byte[] b;
                return made.TryGetValue(rel.TrimStart('/'), out b) ? b : null;
            }
        }

        /// <summary>The CRC-32 text (eight upper-case hex digits) of the item at rel.</summary>
        public string Crc(string rel) { byte[] b = Get(rel); return b == null ? null : Crc32.Text(b); }

        /// <summary>The byte size of the item at rel, -1 if there is none.</summary>
        public long Size(string rel) { byte[] b = Get(rel); return b == null ? -1 : b.Length; }

        /// <summary>Serves text (filled in as a template) at rel from now on.</summary>
        public void Put(string rel, string text)
        {
            rel = rel.TrimStart('/');
            Put(rel, Encoding.UTF8.GetBytes(Fill(text, Dir(rel))));
        }

        public void Put(string rel, byte[] bytes)
        {
            lock (made)
            {
                rel = rel.TrimStart('/');
                if (bytes == null) made.Remove(rel); else made[rel] = bytes;
            }
        }

        /// <summary>Answers every request for rel with this HTTP status (0 ends that).</summary>
        public void Fail(string rel, int status)
        {
            lock (failures)
            {
                rel = rel.TrimStart('/');
                if (status == 0) failures.Remove(rel); else failures[rel] = status;
            }
        }

        internal int FailureOf(string rel)
        {
            lock (failures)
            {
                int s;
                return failures.TryGetValue(rel.TrimStart('/'), out s) ? s : 0;
            }
        }
    }

    /// <summary>CRC-32 (IEEE), in the text form the client compares: eight upper-case hex digits.</summary>
    public static class Crc32
    {
        static readonly uint[] table = MakeTable();

        static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                t[i] = c;
            }
            return t;
        }

        public static string Text(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data) crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return (crc ^ 0xFFFFFFFF).ToString("X8");
        }
    }
}
