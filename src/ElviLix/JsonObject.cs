/*
 * Converts between JSON text and a dictionary of plain .NET values. The string constructor hands
 * the System.Text.Json tree to ToValue, which copies it into dictionaries, lists, strings, longs,
 * doubles and bools, so the parsed document can be disposed at once. Serialize and GetString go
 * the other way through WriteValue, which recurses into nested dictionaries, lists and JsonObjects
 * and uses WriteString for every key and string. GetJsonObject wraps a nested dictionary without
 * copying it, so writes through the result change the parent's data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace ElviLix
{
    /// <summary>
    /// JSON object of the SDK messages. Values set through the indexer are strings, numbers, bools,
    /// null, nested dictionaries (another object's m_dict, or a Dictionary of strings), lists or
    /// other JsonObjects; Serialize writes them as JSON with invariant number formatting. The string
    /// constructor parses a JSON object; a text that is not one gives an empty object.
    /// </summary>
    public class JsonObject
    {
        public Dictionary<string, object> m_dict = new Dictionary<string, object>();

        public JsonObject()
        {
        }

        public JsonObject(string strJson)
        {
            // Null or empty text skips parsing and keeps the empty dictionary from the field
            // initializer.
            if (string.IsNullOrEmpty(strJson))
            {
                return;
            }
            try
            {
                Dictionary<string, object> d;
                // ToValue builds independent .NET values before the using block disposes the
                // document, so nothing refers to the document afterwards.
                using (JsonDocument doc = JsonDocument.Parse(strJson))
                {
                    // A root that is not an object, such as "[1,2]" or "5", gives null from the
                    // cast, and m_dict stays empty.
                    d = ToValue(doc.RootElement) as Dictionary<string, object>;
                }
                if (d != null)
                {
                    m_dict = d;
                }
            }
            catch (Exception e)
            {
                // A parse failure is only logged as a warning; the object stays empty and the
                // caller sees missing keys.
                SandyDebug.LogWarning("JsonObject parse error", e.Message);
            }
        }

        /// <summary>
        /// Wraps the given dictionary itself, not a copy.
        /// </summary>
        private JsonObject(Dictionary<string, object> d)
        {
            m_dict = d;
        }

        public object this[string key]
        {
            // A missing key and a key holding JSON null both read as null here.
            get
            {
                object v;
                m_dict.TryGetValue(key, out v);
                return v;
            }
            set
            {
                // Setting an existing key replaces its value; setting null stores a null that
                // Serialize writes as null.
                m_dict[key] = value;
            }
        }

        /// <summary>
        /// string.Empty for a missing key or null; a nested object or list comes back as its JSON
        /// text.
        /// </summary>
        public string GetString(string key)
        {
            object v;
            if (!m_dict.TryGetValue(key, out v) || v == null)
            {
                return string.Empty;
            }
            if (v is string)
            {
                return (string)v;
            }
            if (v is IDictionary || v is JsonObject || (v is IList && !(v is string)))
            {
                StringBuilder sb = new StringBuilder();
                WriteValue(sb, v);
                return sb.ToString();
            }
            // Numbers and bools go through the invariant culture: long 42 gives "42", double 1.5
            // gives "1.5", and true gives "True" (capitalised), unlike Serialize, which writes
            // true.
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The nested object under key. A value held as JSON text is parsed; a missing or other
        /// value gives an empty object, never null.
        /// </summary>
        public JsonObject GetJsonObject(string key)
        {
            object v;
            if (!m_dict.TryGetValue(key, out v) || v == null)
            {
                return new JsonObject();
            }
            if (v is JsonObject)
            {
                return (JsonObject)v;
            }
            Dictionary<string, object> d = v as Dictionary<string, object>;
            if (d != null)
            {
                // The result shares this dictionary, so writes through it show up in the parent's
                // nested value.
                return new JsonObject(d);
            }
            IDictionary id = v as IDictionary;
            if (id != null)
            {
                // Any other dictionary type, such as a Dictionary of strings, is copied with its
                // keys turned into strings; later writes to the copy do not reach the original.
                Dictionary<string, object> copy = new Dictionary<string, object>();
                foreach (DictionaryEntry e in id)
                {
                    copy[Convert.ToString(e.Key, CultureInfo.InvariantCulture)] = e.Value;
                }
                return new JsonObject(copy);
            }
            if (v is string)
            {
                // A string value is parsed as JSON text, so "{\"a\":1}" gives an object with a =
                // 1, and text that is not an object gives an empty one.
                return new JsonObject((string)v);
            }
            return new JsonObject();
        }

        public string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            // m_dict is an IDictionary, so the whole object is written as {...}.
            WriteValue(sb, m_dict);
            return sb.ToString();
        }

        public override string ToString()
        {
            return Serialize();
        }

        private static void WriteValue(StringBuilder sb, object v)
        {
            // Null is handled first; every later type test fails on null, and the final branch
            // would call ToString on it.
            if (v == null)
            {
                sb.Append("null");
            }
            else if (v is string)
            {
                WriteString(sb, (string)v);
            }
            else if (v is bool)
            {
                sb.Append((bool)v ? "true" : "false");
            }
            else if (v is JsonObject)
            {
                // A nested JsonObject is written through its dictionary, so it becomes an inline
                // object and not a quoted string.
                WriteValue(sb, ((JsonObject)v).m_dict);
            }
            else if (v is IDictionary)
            {
                sb.Append('{');
                bool first = true;
                foreach (DictionaryEntry e in (IDictionary)v)
                {
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    // Keys of any type are written as JSON strings in the invariant culture.
                    WriteString(sb, Convert.ToString(e.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    WriteValue(sb, e.Value);
                }
                sb.Append('}');
            }
            else if (v is IList)
            {
                sb.Append('[');
                bool first = true;
                foreach (object o in (IList)v)
                {
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    WriteValue(sb, o);
                }
                sb.Append(']');
            }
            else if (v is float)
            {
                // "R" round-trips the value, and the invariant culture keeps '.' as the decimal
                // separator whatever the device locale.
                sb.Append(((float)v).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (v is double)
            {
                sb.Append(((double)v).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte || v is decimal)
            {
                // Integer types and decimal are written unquoted, e.g. long 42 becomes 42.
                sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
            }
            else
            {
                // Any other type, such as an enum or a char, is written as its ToString text in
                // quotes.
                WriteString(sb, v.ToString());
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }

        /// <summary>
        /// One JSON value read by System.Text.Json: objects become Dictionary&lt;string, object&gt;,
        /// arrays List&lt;object&gt;, whole numbers long and other numbers double.
        /// </summary>
        private static object ToValue(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject())
                    {
                        d[p.Name] = ToValue(p.Value);
                    }
                    return d;
                case JsonValueKind.Array:
                    List<object> l = new List<object>();
                    foreach (JsonElement o in e.EnumerateArray())
                    {
                        l.Add(ToValue(o));
                    }
                    return l;
                case JsonValueKind.String:
                    return e.GetString();
                case JsonValueKind.Number:
                    long n;
                    // Whole numbers that fit in a long come back as long, e.g. 42; other numbers,
                    // such as 1.5, come back as double.
                    return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    // JSON null, and any other kind, becomes null.
                    return null;
            }
        }
    }
}
