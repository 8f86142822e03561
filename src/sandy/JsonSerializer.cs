using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace sandy
{
    /// <summary>
    /// JSON of an object's public readable instance properties, in declaration order: strings,
    /// numbers (invariant), bools, null, lists and dictionaries, and other objects the same way,
    /// nested.
    /// </summary>
    public class JsonSerializer : IJsonSerializer
    {
        public string Serialize(object obj)
        {
            StringBuilder sb = new StringBuilder();
            write(sb, obj, 0);
            return sb.ToString();
        }

        private static void write(StringBuilder sb, object v, int depth)
        {
            if (v == null)
            {
                sb.Append("null");
                return;
            }
            if (depth > 32)
            {
                throw new InvalidOperationException("JsonSerializer: object nesting too deep");
            }
            if (v is string || v is char || v is Enum)
            {
                writeString(sb, v.ToString());
            }
            else if (v is bool)
            {
                sb.Append((bool)v ? "true" : "false");
            }
            else if (v is float || v is double || v is decimal)
            {
                sb.Append(Convert.ToDouble(v, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (v.GetType().IsPrimitive)
            {
                sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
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
                    writeString(sb, Convert.ToString(e.Key, CultureInfo.InvariantCulture));
                    sb.Append(':');
                    write(sb, e.Value, depth + 1);
                }
                sb.Append('}');
            }
            else if (v is IEnumerable)
            {
                sb.Append('[');
                bool first = true;
                foreach (object o in (IEnumerable)v)
                {
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    write(sb, o, depth + 1);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append('{');
                bool first = true;
                PropertyInfo[] ps = v.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                for (int i = 0; i < ps.Length; i++)
                {
                    if (!ps[i].CanRead || ps[i].GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    if (!first)
                    {
                        sb.Append(',');
                    }
                    first = false;
                    writeString(sb, ps[i].Name);
                    sb.Append(':');
                    write(sb, ps[i].GetValue(v, null), depth + 1);
                }
                sb.Append('}');
            }
        }

        private static void writeString(StringBuilder sb, string s)
        {
            sb.Append('"');
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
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
    }
}
