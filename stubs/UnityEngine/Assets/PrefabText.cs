// Stand-in of Unity's prefab assets, in the plainest working form: a text file <name>.prefab with one
// line per object,
//     path/of/object Component Component ...
// The first line is the root (its path token is only a label; the root is named after the file, as a
// prefab asset is in Unity). Every later path is relative to the root, like transform.Find paths;
// missing objects along a path are made. A path holding spaces is written in double quotes. Component
// names are type names (short or with namespace) looked up in all loaded assemblies (Game,
// UnityEngine, DOTween, ...); "Transform" is implied, "RectTransform" makes the object a UI object.
// An optional rectangle [x,y,w,h] after the path places a UI object: anchoredPosition (x, y), its
// centre from the middle of its parent (anchors and pivot stay in the middle), and sizeDelta (w, h);
// without one it keeps the 100 x 100 at the middle that a new RectTransform has. [x,y,w,h,px,py] also
// sets the pivot (px, py), the point of the object that (x, y) places.
// Blank lines and lines starting with '#' or "//" are skipped. No other field values: whatever a job
// needs set is set by the code that loads the prefab.
// The result is an asset GameObject (GameObject.CreateAsset): it gets no messages and is not found by
// Find; Object.Instantiate makes live copies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class PrefabText
    {
        internal static GameObject Build(string name, string text)
        {
            GameObject root = GameObject.CreateAsset(name);
            bool first = true;
            int lineNo = 0;
            foreach (string raw in (text ?? "").Split('\n'))
            {
                lineNo++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//")) continue;
                List<string> tokens = Tokens(line);
                if (tokens.Count == 0) continue;
                GameObject node = first ? root : Ensure(root, tokens[0]);
                first = false;
                string rect = null;
                for (int i = 1; i < tokens.Count; i++)
                {
                    string cname = tokens[i];
                    if (cname.StartsWith("[")) { rect = cname; continue; }
                    if (cname == "Transform" || cname == "UnityEngine.Transform") continue;
                    Type t = ComponentType(cname);
                    if (t == null)
                    {
                        Debug.LogWarning("Prefab " + name + " line " + lineNo + ": no component type named '" + cname + "'");
                        continue;
                    }
                    if (t == typeof(RectTransform) && node.GetComponent<RectTransform>() != null) continue;
                    node.AddComponent(t);
                }
                if (rect != null) Place(node, rect, name, lineNo);
            }
            return root;
        }

        // "[x,y,w,h]" or "[x,y,w,h,px,py]": anchoredPosition, sizeDelta (and pivot) of the object's RectTransform.
        static void Place(GameObject node, string rect, string name, int lineNo)
        {
            string[] v = rect.Trim('[', ']').Split(',');
            float[] f = new float[v.Length];
            RectTransform rt = node.GetComponent<RectTransform>();
            bool ok = (v.Length == 4 || v.Length == 6) && rt != null;
            for (int i = 0; ok && i < v.Length; i++) ok = float.TryParse(v[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f[i]);
            if (!ok)
            {
                Debug.LogWarning("Prefab " + name + " line " + lineNo + ": '" + rect + "' is not a rectangle [x,y,w,h] or [x,y,w,h,px,py] of a RectTransform");
                return;
            }
            if (v.Length == 6) rt.pivot = new Vector2(f[4], f[5]);
            rt.anchoredPosition = new Vector2(f[0], f[1]);
            rt.sizeDelta = new Vector2(f[2], f[3]);
        }

        static GameObject Ensure(GameObject root, string path)
        {
            Transform cur = root.transform;
            foreach (string seg in path.Split('/'))
            {
                if (seg.Length == 0 || seg == ".") continue;
                Transform next = null;
                for (int i = 0; i < cur.childCount; i++)
                {
                    Transform c = cur.GetChild(i);
                    if (c.name == seg) { next = c; break; }
                }
                if (next == null)
                {
                    GameObject go = GameObject.CreateAsset(seg);
                    go.transform.SetParent(cur, false);
                    next = go.transform;
                }
                cur = next;
            }
            return cur.gameObject;
        }

        static List<string> Tokens(string line)
        {
            List<string> r = new List<string>();
            int i = 0;
            while (i < line.Length)
            {
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
                if (i >= line.Length) break;
                if (line[i] == '"')
                {
                    int end = line.IndexOf('"', i + 1);
                    if (end < 0) end = line.Length;
                    r.Add(line.Substring(i + 1, end - i - 1));
                    i = end + 1;
                }
                else
                {
                    int s = i;
                    while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
                    r.Add(line.Substring(s, i - s));
                }
            }
            return r;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static bool referencesLoaded;

        /// <summary>
        /// A Component type by full or short name. Among types of the same short name, one without a
        /// namespace (the game's own) comes first, then UnityEngine's, then the rest.
        /// </summary>
        internal static Type ComponentType(string name)
        {
            lock (types)
            {
                Type t;
                if (types.TryGetValue(name, out t)) return t;
                t = Search(name);
                if (t == null && !referencesLoaded)
                {
                    referencesLoaded = true;
                    LoadReferences();
                    t = Search(name);
                }
                if (t != null) types[name] = t;
                return t;
            }
        }

        static Type Search(string name)
        {
            Type best = null;
            int bestRank = int.MaxValue;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { all = e.Types; }
                catch { continue; }
                foreach (Type t in all)
                {
                    if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t.IsGenericTypeDefinition) continue;
                    int rank;
                    if (t.FullName == name) rank = 0;
                    else if (t.Name == name)
                        rank = string.IsNullOrEmpty(t.Namespace) ? 1 : t.Namespace.StartsWith("UnityEngine") ? 2 : 3;
                    else continue;
                    if (rank < bestRank) { best = t; bestRank = rank; }
                }
            }
            return best;
        }

        static void LoadReferences()
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName[] refs;
                try { refs = a.GetReferencedAssemblies(); } catch { continue; }
                foreach (AssemblyName n in refs)
                {
                    try { Assembly.Load(n); } catch { }
                }
            }
        }
    }
}
