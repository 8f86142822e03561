using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers for vectors, numbers and collections.
/// </summary>
public class SandyMathUtils
{
    /// <summary>
    /// "x,y,z" to a Vector3. Missing or unreadable parts are 0, so "1,2" gives (1, 2, 0).
    /// </summary>
    public static Vector3 strtoVector3(string s)
    {
        Vector3 v = Vector3.zero;
        if (string.IsNullOrEmpty(s))
        {
            return v;
        }
        string[] a = s.Split(',');
        if (a.Length > 0)
        {
            v.x = toFloat(a[0]);
        }
        if (a.Length > 1)
        {
            v.y = toFloat(a[1]);
        }
        if (a.Length > 2)
        {
            v.z = toFloat(a[2]);
        }
        return v;
    }

    private static float toFloat(string s)
    {
        float f;
        if (float.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f))
        {
            return f;
        }
        return 0;
    }

    public static Vector3 cloneVector3(Vector3 v)
    {
        return new Vector3(v.x, v.y, v.z);
    }

    /// <summary>
    /// True for the zero vector.
    /// </summary>
    public static bool EqualsVector3(Vector3 v)
    {
        return v.x == 0 && v.y == 0 && v.z == 0;
    }

    /// <summary>
    /// True when every axis of a and b differs by no more than range.
    /// </summary>
    public static bool EqualsVector3(Vector3 a, Vector3 b, float range)
    {
        return Mathf.Abs(a.x - b.x) <= range && Mathf.Abs(a.y - b.y) <= range && Mathf.Abs(a.z - b.z) <= range;
    }

    public static float shortToFloat(short n)
    {
        return n;
    }

    /// <summary>
    /// Rounded to the nearest short and clamped to its range.
    /// </summary>
    public static short floatToShort(float f)
    {
        if (f >= short.MaxValue)
        {
            return short.MaxValue;
        }
        if (f <= short.MinValue)
        {
            return short.MinValue;
        }
        return (short)Mathf.RoundToInt(f);
    }

    /// <summary>
    /// A new dictionary with the same pairs, enumerated in ordinal key order.
    /// </summary>
    public static Dictionary<string, string> DictionarySortByKey(Dictionary<string, string> dic)
    {
        Dictionary<string, string> re = new Dictionary<string, string>();
        if (dic == null)
        {
            return re;
        }
        List<string> keys = new List<string>(dic.Keys);
        keys.Sort(string.CompareOrdinal);
        for (int i = 0; i < keys.Count; i++)
        {
            re.Add(keys[i], dic[keys[i]]);
        }
        return re;
    }

    public static ArrayList EnumeratorToArray(IEnumerator e)
    {
        ArrayList ls = new ArrayList();
        if (e == null)
        {
            return ls;
        }
        while (e.MoveNext())
        {
            ls.Add(e.Current);
        }
        return ls;
    }
}
