using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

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
            if (string.IsNullOrEmpty(strJson))
            {
                return;
            }
            try
            {
                Parser p = new Parser(strJson);
                Dictionary<string, object> d = p.ParseValue() as Dictionary<string, object>;
                if (d != null)
                {
                    m_dict = d;
                }
            }
            catch (Exception e)
            {
                SandyDebug.LogWarning("JsonObject parse error", e.Message);
            }
        }

        private JsonObject(Dictionary<string, object> d)
        {
            m_dict = d;
        }

        public object this[string key]
        {
            get
            {
                object v;
                m_dict.TryGetValue(key, out v);
                return v;
            }
            set
            {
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
                return new JsonObject(d);
            }
            IDictionary id = v as IDictionary;
            if (id != null)
            {
                Dictionary<string, object> copy = new Dictionary<string, object>();
                foreach (DictionaryEntry e in id)
                {
                    copy[Convert.ToString(e.Key, CultureInfo.InvariantCulture)] = e.Value;
                }
                return new JsonObject(copy);
            }
            if (v is string)
            {
                return new JsonObject((string)v);
            }
            return new JsonObject();
        }

        public string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            WriteValue(sb, m_dict);
            return sb.ToString();
        }

        public override string ToString()
        {
            return Serialize();
        }

        private static void WriteValue(StringBuilder sb, object v)
        {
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
                sb.Append(((float)v).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (v is double)
            {
                sb.Append(((double)v).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (v is int || v is long || v is short || v is byte || v is uint || v is ulong || v is ushort || v is sbyte || v is decimal)
            {
                sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
            }
            else
            {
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
        /// Reads one JSON value: objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;,
        /// whole numbers long and other numbers double.
        /// </summary>
        private class Parser
        {
            private string s;
            private int i;

            public Parser(string json)
            {
                s = json;
                i = 0;
            }

            private void SkipWhite()
            {
                while (i < s.Length && char.IsWhiteSpace(s[i]))
                {
                    i++;
                }
            }

            private char Peek()
            {
                SkipWhite();
                if (i >= s.Length)
                {
                    throw new FormatException("unexpected end of json");
                }
                return s[i];
            }

            public object ParseValue()
            {
                char c = Peek();
                if (c == '{')
                {
                    return ParseObject();
                }
                if (c == '[')
                {
                    return ParseArray();
                }
                if (c == '"')
                {
                    return ParseString();
                }
                if (c == 't' || c == 'f' || c == 'n')
                {
                    return ParseWord();
                }
                return ParseNumber();
            }

            private Dictionary<string, object> ParseObject()
            {
                Dictionary<string, object> d = new Dictionary<string, object>();
                i++;
                if (Peek() == '}')
                {
                    i++;
                    return d;
                }
                while (true)
                {
                    if (Peek() != '"')
                    {
                        throw new FormatException("key expected at " + i);
                    }
                    string key = ParseString();
                    if (Peek() != ':')
                    {
                        throw new FormatException("':' expected at " + i);
                    }
                    i++;
                    d[key] = ParseValue();
                    char c = Peek();
                    i++;
                    if (c == '}')
                    {
                        return d;
                    }
                    if (c != ',')
                    {
                        throw new FormatException("',' expected at " + (i - 1));
                    }
                }
            }

            private List<object> ParseArray()
            {
                List<object> a = new List<object>();
                i++;
                if (Peek() == ']')
                {
                    i++;
                    return a;
                }
                while (true)
                {
                    a.Add(ParseValue());
                    char c = Peek();
                    i++;
                    if (c == ']')
                    {
                        return a;
                    }
                    if (c != ',')
                    {
                        throw new FormatException("',' expected at " + (i - 1));
                    }
                }
            }

            private string ParseString()
            {
                StringBuilder sb = new StringBuilder();
                i++;
                while (i < s.Length)
                {
                    char c = s[i++];
                    if (c == '"')
                    {
                        return sb.ToString();
                    }
                    if (c != '\\')
                    {
                        sb.Append(c);
                        continue;
                    }
                    if (i >= s.Length)
                    {
                        break;
                    }
                    char e = s[i++];
                    switch (e)
                    {
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'u':
                            sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                            i += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                }
                throw new FormatException("unterminated string");
            }

            private object ParseWord()
            {
                if (string.CompareOrdinal(s, i, "true", 0, 4) == 0)
                {
                    i += 4;
                    return true;
                }
                if (string.CompareOrdinal(s, i, "false", 0, 5) == 0)
                {
                    i += 5;
                    return false;
                }
                if (string.CompareOrdinal(s, i, "null", 0, 4) == 0)
                {
                    i += 4;
                    return null;
                }
                throw new FormatException("unexpected word at " + i);
            }

            private object ParseNumber()
            {
                int start = i;
                while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) != -1)
                {
                    i++;
                }
                string n = s.Substring(start, i - start);
                long l;
                if (long.TryParse(n, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
                {
                    return l;
                }
                double d;
                if (double.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return d;
                }
                throw new FormatException("bad number at " + start);
            }
        }
    }
}
