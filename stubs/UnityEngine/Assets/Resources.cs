// Stand-in of Unity's Resources: assets read from the folder Host.ResourcesPath. A path names a file
// relative to that folder without its extension ("res/pic/bg_1" -> res/pic/bg_1.png), matched without
// regard to case; the file's extension decides the asset (see AssetFiles). One file gives one asset
// until UnloadAsset. A missing asset is null, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class Resources
    {
        sealed class Loaded
        {
            public Object asset;
            public DateTime written;
        }

        static readonly Dictionary<string, Loaded> cache = new Dictionary<string, Loaded>();
        static readonly Dictionary<Texture2D, Sprite> sprites = new Dictionary<Texture2D, Sprite>();
        static readonly object gate = new object();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string file = Find(path, type);
            if (file == null) return null;
            Object asset;
            lock (gate)
            {
                // one file gives one asset, until it is unloaded, destroyed or the file is written again
                Loaded l;
                DateTime written = File.GetLastWriteTimeUtc(file);
                if (!cache.TryGetValue(file, out l) || l.asset == null || l.written != written)
                {
                    string fn = Path.GetFileName(file);
                    l = new Loaded { asset = AssetFiles.Make(Path.GetFileNameWithoutExtension(fn), fn, () => File.ReadAllBytes(file), type), written = written };
                    cache[file] = l;
                }
                asset = l.asset;
            }
            return AssetFiles.Pick(asset, type, SpriteOf);
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            return new ResourceRequest(Load(path, type));
        }

        /// <summary>Forgets a loaded asset: the next Load makes it anew. GameObjects cannot be unloaded.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload is GameObject || assetToUnload is Component || assetToUnload is AssetBundle)
            {
                Debug.LogError("UnloadAsset may only be used on individual assets and can not be used on GameObject's / Components or AssetBundles");
                return;
            }
            if (assetToUnload == null) return;
            lock (gate)
            {
                List<string> keys = new List<string>();
                foreach (KeyValuePair<string, Loaded> kv in cache)
                    if (ReferenceEquals(kv.Value.asset, assetToUnload)) keys.Add(kv.Key);
                foreach (string k in keys) cache.Remove(k);
                Texture2D t = assetToUnload as Texture2D;
                if (t != null) sprites.Remove(t);
                Sprite s = assetToUnload as Sprite;
                if (s != null && s.texture != null) sprites.Remove(s.texture);
            }
        }

        /// <summary>Nothing here knows which assets are still referenced, so nothing is forgotten.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            return AssetOps.Done(new AsyncOperation());
        }

        static Sprite SpriteOf(Texture2D tex)
        {
            lock (gate)
            {
                Sprite s;
                if (!sprites.TryGetValue(tex, out s) || s == null) sprites[tex] = s = AssetFiles.WholeSprite(tex);
                return s;
            }
        }

        static string Root()
        {
            return Host.ResourcesPath;
        }

        static string[] Split(string path)
        {
            return (path ?? "").Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>A folder under dir by its segments, matched without regard to case.</summary>
        static string ResolveDir(string dir, string[] segs, int count = -1)
        {
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir)) return null;
            if (count < 0) count = segs.Length;
            for (int i = 0; i < count; i++)
            {
                string next = Path.Combine(dir, segs[i]);
                if (!Directory.Exists(next))
                {
                    next = null;
                    foreach (string d in Directory.GetDirectories(dir))
                        if (string.Equals(Path.GetFileName(d), segs[i], StringComparison.OrdinalIgnoreCase)) { next = d; break; }
                    if (next == null) return null;
                }
                dir = next;
            }
            return dir;
        }

        /// <summary>The file for a Resources path and type: same name without extension, best kind first.</summary>
        internal static string Find(string path, Type type)
        {
            string[] segs = Split(path);
            if (segs.Length == 0) return null;
            string dir = ResolveDir(Root(), segs, segs.Length - 1);
            if (dir == null) return null;
            string stem = segs[segs.Length - 1];
            string best = null;
            int bestP = int.MaxValue;
            string[] files = Directory.GetFiles(dir);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
            {
                string fn = Path.GetFileName(f);
                bool same = string.Equals(Path.GetFileNameWithoutExtension(fn), stem, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fn, stem, StringComparison.OrdinalIgnoreCase);
                if (!same) continue;
                AssetKind k = AssetFiles.KindOf(fn);
                if (!AssetFiles.Fits(k, type)) continue;
                int p = AssetFiles.Priority(k);
                if (p < bestP) { best = f; bestP = p; }
            }
            return best;
        }
    }

    /// <summary>Stand-in of Unity's ResourceRequest: a Resources.LoadAsync, done when made.</summary>
    public class ResourceRequest : AsyncOperation
    {
        private readonly Object m_Asset;

        internal ResourceRequest(Object asset)
        {
            m_Asset = asset;
            AssetOps.Done(this);
        }

        public Object asset { get { return m_Asset; } }
    }
}
