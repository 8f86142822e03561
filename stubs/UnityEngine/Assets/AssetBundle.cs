// Stand-in of Unity's AssetBundle. A bundle is a folder "<name>.assetbundle/" holding its assets as
// files (any subfolders), read as Resources files are (see AssetFiles). GetAllAssetNames gives their
// paths relative to the folder, lower case, with '/' and extensions ("assets/gui/a.prefab").
// LoadFromMemory takes the bytes of a zip archive of such a folder's files (entry names are the
// asset paths); LoadFromFile also takes such a zip file. WWW/UnityWebRequest reading a bundle folder
// give that zip as their bytes. LoadAsset finds an asset by its full name or by its file name with or
// without extension, without regard to case. mainAsset is null (bundles built by Unity 5 have none).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        sealed class Entry
        {
            public string fullName;   // lower case, '/' separated
            public string fileName;   // as written, with extension
            public Func<byte[]> read;
        }

        readonly List<Entry> entries = new List<Entry>();
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        readonly Dictionary<Texture2D, Sprite> sprites = new Dictionary<Texture2D, Sprite>();
        bool unloaded;

        private AssetBundle() { }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0, 0); }

        public static AssetBundle LoadFromFile(string path, uint crc) { return LoadFromFile(path, crc, 0); }

        /// <summary>
        /// crc and offset are ignored here. Unity checks a nonzero crc against the data and starts
        /// reading the file at offset.
        /// </summary>
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            string p = WebPaths.LocalPath(path) ?? path;
            // Nothing here stops the same bundle being loaded twice. Unity refuses, with an error,
            // a bundle whose files an already loaded bundle holds.
            if (!string.IsNullOrEmpty(p) && Directory.Exists(p)) return FromFolder(p);
            if (!string.IsNullOrEmpty(p) && File.Exists(p))
            {
                AssetBundle ab = FromZip(File.ReadAllBytes(p), Path.GetFileName(p));
                if (ab != null) return ab;
                Debug.LogError("Failed to read data for the AssetBundle '" + p + "'.");
                return null;
            }
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest(LoadFromFile(path)); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return new AssetBundleCreateRequest(LoadFromFile(path, crc)); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset) { return new AssetBundleCreateRequest(LoadFromFile(path, crc, offset)); }

        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0); }

        /// <summary>
        /// crc is ignored here, unlike Unity, which fails the load when a nonzero crc does not
        /// match the data.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc)
        {
            AssetBundle ab = binary == null ? null : FromZip(binary, "");
            if (ab == null) Debug.LogError("Failed to read data for the AssetBundle from memory.");
            return ab;
        }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest(LoadFromMemory(binary)); }

        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc) { return new AssetBundleCreateRequest(LoadFromMemory(binary, crc)); }

        internal static AssetBundle FromFolder(string dir)
        {
            AssetBundle ab = new AssetBundle();
            ab.name = BundleName(Path.GetFileName(dir.TrimEnd('/', '\\')));
            List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            foreach (string f in files)
            {
                string file = f;
                string rel = Path.GetRelativePath(dir, f).Replace('\\', '/');
                ab.entries.Add(new Entry { fullName = rel.ToLowerInvariant(), fileName = Path.GetFileName(rel), read = () => File.ReadAllBytes(file) });
            }
            return ab;
        }

        internal static AssetBundle FromZip(byte[] zip, string name)
        {
            try
            {
                AssetBundle ab = new AssetBundle();
                ab.name = BundleName(name);
                using (ZipArchive z = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                {
                    List<Entry> list = new List<Entry>();
                    foreach (ZipArchiveEntry e in z.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        MemoryStream ms = new MemoryStream();
                        using (Stream s = e.Open()) s.CopyTo(ms);
                        byte[] data = ms.ToArray();
                        string rel = e.FullName.Replace('\\', '/');
                        list.Add(new Entry { fullName = rel.ToLowerInvariant(), fileName = Path.GetFileName(rel), read = () => data });
                    }
                    list.Sort((a, b) => string.CompareOrdinal(a.fullName, b.fullName));
                    ab.entries.AddRange(list);
                }
                return ab;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        /// <summary>The zip of a bundle folder's files: what a bundle folder reads as, as bytes.</summary>
        internal static byte[] ZipFolder(string dir)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipArchive z = new ZipArchive(ms, ZipArchiveMode.Create, true))
            {
                List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
                files.Sort(StringComparer.Ordinal);
                foreach (string f in files)
                {
                    ZipArchiveEntry e = z.CreateEntry(Path.GetRelativePath(dir, f).Replace('\\', '/'), CompressionLevel.Fastest);
                    using (Stream s = e.Open())
                    {
                        byte[] b = File.ReadAllBytes(f);
                        s.Write(b, 0, b.Length);
                    }
                }
            }
            return ms.ToArray();
        }

        static string BundleName(string fileName)
        {
            return (fileName ?? "").ToLowerInvariant();
        }

        /// <summary>Obsolete in Unity 5: bundles built by BuildAssetBundles have no main asset.</summary>
        public Object mainAsset { get { return null; } }

        public string[] GetAllAssetNames()
        {
            List<string> r = new List<string>();
            foreach (Entry e in entries) if (!e.fullName.EndsWith(".unity")) r.Add(e.fullName);
            return r.ToArray();
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type)
        {
            if (name == null) throw new NullReferenceException("The input asset name cannot be null.");
            if (unloaded) { Debug.LogError("AssetBundle " + this.name + " has been unloaded."); return null; }
            Entry e = FindEntry(name, type ?? typeof(Object));
            return e == null ? null : Load(e, type ?? typeof(Object));
        }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            Object o = LoadAsset(name, type);
            return new AssetBundleRequest(o == null ? new Object[0] : new[] { o });
        }

        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }

        public T[] LoadAllAssets<T>() where T : Object
        {
            Object[] all = LoadAllAssets(typeof(T));
            T[] r = new T[all.Length];
            for (int i = 0; i < all.Length; i++) r[i] = (T)all[i];
            return r;
        }

        public Object[] LoadAllAssets(Type type)
        {
            List<Object> r = new List<Object>();
            if (unloaded) return r.ToArray();
            foreach (Entry e in entries)
            {
                if (!AssetFiles.Fits(AssetFiles.KindOf(e.fileName), type ?? typeof(Object))) continue;
                Object o = Load(e, type ?? typeof(Object));
                if (o != null) r.Add(o);
            }
            return r.ToArray();
        }

        /// <summary>
        /// Frees the bundle. With unloadAllLoadedObjects the assets loaded from it are destroyed too;
        /// otherwise they stay as they are.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in loaded.Values)
                    if (o != null) Object.DestroyImmediate(o, true);
                foreach (Sprite s in sprites.Values)
                    if (s != null) Object.DestroyImmediate(s, true);
            }
            loaded.Clear();
            sprites.Clear();
            entries.Clear();
            unloaded = true;
        }

        Entry FindEntry(string name, Type type)
        {
            string n = name.Replace('\\', '/').ToLowerInvariant();
            foreach (Entry e in entries)
                if (e.fullName == n && AssetFiles.Fits(AssetFiles.KindOf(e.fileName), type)) return e;
            foreach (Entry e in entries)
                if (e.fileName.ToLowerInvariant() == n && AssetFiles.Fits(AssetFiles.KindOf(e.fileName), type)) return e;
            Entry best = null;
            foreach (Entry e in entries)
            {
                AssetKind k = AssetFiles.KindOf(e.fileName);
                if (Path.GetFileNameWithoutExtension(e.fileName).ToLowerInvariant() != n || !AssetFiles.Fits(k, type)) continue;
                if (best == null || AssetFiles.Priority(k) < AssetFiles.Priority(AssetFiles.KindOf(best.fileName))) best = e;
            }
            return best;
        }

        Object Load(Entry e, Type type)
        {
            Object asset;
            if (!loaded.TryGetValue(e.fullName, out asset) || asset == null)
            {
                asset = AssetFiles.Make(Path.GetFileNameWithoutExtension(e.fileName), e.fileName, e.read, type);
                loaded[e.fullName] = asset;
            }
            return AssetFiles.Pick(asset, type, tex =>
            {
                Sprite s;
                if (!sprites.TryGetValue(tex, out s) || s == null) sprites[tex] = s = AssetFiles.WholeSprite(tex);
                return s;
            });
        }
    }

    /// <summary>Stand-in of Unity's AssetBundleCreateRequest: the bundle is read when the request is made.</summary>
    public class AssetBundleCreateRequest : AsyncOperation
    {
        private readonly AssetBundle m_Bundle;

        internal AssetBundleCreateRequest(AssetBundle bundle)
        {
            m_Bundle = bundle;
            AssetOps.Done(this);
        }

        public AssetBundle assetBundle { get { return m_Bundle; } }
    }

    /// <summary>Stand-in of Unity's AssetBundleRequest: the asset is loaded when the request is made.</summary>
    public class AssetBundleRequest : AsyncOperation
    {
        private readonly Object[] m_Assets;

        internal AssetBundleRequest(Object[] assets)
        {
            m_Assets = assets ?? new Object[0];
            AssetOps.Done(this);
        }

        public Object asset { get { return m_Assets.Length > 0 ? m_Assets[0] : null; } }
    }
}
