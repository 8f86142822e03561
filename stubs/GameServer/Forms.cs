// Stand-in helper of the game server stand-in: reads a POSTed form, urlencoded or multipart, into a
// Report (fields as text, multipart files as bytes; any other body is kept as Body only).
using System;
using System.Collections.Generic;
using System.Text;

namespace LoopbackServer
{
    internal static class Forms
    {
        internal static Report Parse(string method, string path, string query, string contentType, byte[] body)
        {
            Report r = new Report { Method = method, Path = path, Query = query, ContentType = contentType, Body = body };
            string ct = contentType.ToLowerInvariant();
            if (ct.StartsWith("multipart/form-data"))
            {
                string boundary = Param(contentType, "boundary");
                if (boundary != null) Multipart(r, body, boundary);
            }
            else if (ct.StartsWith("application/x-www-form-urlencoded") || ct.Length == 0)
            {
                Urlencoded(r.Fields, Encoding.UTF8.GetString(body));
            }
            return r;
        }

        internal static void Urlencoded(Dictionary<string, string> into, string text)
        {
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int e = pair.IndexOf('=');
                string k = e < 0 ? pair : pair.Substring(0, e);
                string v = e < 0 ? "" : pair.Substring(e + 1);
                into[Decode(k)] = Decode(v);
            }
        }

        static string Decode(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

        static string Param(string header, string name)
        {
            foreach (string part in header.Split(';'))
            {
                string p = part.Trim();
                if (p.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase)) return p.Substring(name.Length + 1).Trim('"');
            }
            return null;
        }

        static void Multipart(Report r, byte[] body, string boundary)
        {
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(body, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 2 <= body.Length && body[start] == '-' && body[start + 1] == '-') break;
                start += 2; // CRLF after the boundary
                int next = IndexOf(body, delim, start);
                if (next < 0) break;
                int end = next - 2; // CRLF before the next boundary
                int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headEnd < 0 || headEnd > end) break;
                string heads = Encoding.UTF8.GetString(body, start, headEnd - start);
                byte[] data = new byte[Math.Max(0, end - (headEnd + 4))];
                Array.Copy(body, headEnd + 4, data, 0, data.Length);
                string name = null, file = null;
                foreach (string line in heads.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                    {
                        name = Param(line, "name");
                        file = Param(line, "filename");
                    }
                }
                if (name != null)
                {
                    if (file != null) r.Files[name] = data;
                    else r.Fields[name] = Encoding.UTF8.GetString(data);
                }
                pos = next;
            }
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j]) j++;
                if (j == needle.Length) return i;
            }
            return -1;
        }
    }
}
