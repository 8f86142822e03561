// Stand-in helper of the game server stand-in: a small HTTP/1.1 server side for one connection, plain
// or TLS (told apart by the first byte). GET (with a Range "bytes=a-" or "bytes=a-b") and HEAD serve
// the Www items; POST records the form (urlencoded or multipart) as a Report and answers "ok".
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;

namespace LoopbackServer
{
    internal sealed class HttpConnection
    {
        readonly GameServer server;
        readonly TcpClient client;
        Stream stream;

        internal HttpConnection(GameServer server, TcpClient client)
        {
            this.server = server;
            this.client = client;
        }

        internal void Run()
        {
            client.ReceiveTimeout = 30000;
            byte[] first = new byte[1];
            if (client.Client.Receive(first, SocketFlags.Peek) != 1) return;
            stream = client.GetStream();
            if (first[0] == 0x16)
            {
                SslStream ssl = new SslStream(stream, false);
                ssl.AuthenticateAsServer(server.Certificate, false, SslProtocols.Tls12 | SslProtocols.Tls13, false);
                stream = ssl;
            }
            stream = new BufferedStream(stream);
            while (!server.Stopped && Serve()) { }
            stream.Dispose();
        }

        /// <summary>Serves one request; false when the connection is to end.</summary>
        bool Serve()
        {
            string head = ReadHead();
            if (head == null) return false;
            string[] lines = head.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] rl = lines[0].Split(' ');
            if (rl.Length < 3) return false;
            string method = rl[0].ToUpperInvariant();
            string target = rl[1];
            Dictionary<string, string> h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < lines.Length; i++)
            {
                int c = lines[i].IndexOf(':');
                if (c > 0) h[lines[i].Substring(0, c).Trim()] = lines[i].Substring(c + 1).Trim();
            }
            byte[] body = ReadBody(h);
            bool keep = !(h.TryGetValue("Connection", out string conn) && conn.Equals("close", StringComparison.OrdinalIgnoreCase))
                && rl[2] != "HTTP/1.0";

            if (target.StartsWith("http://") || target.StartsWith("https://"))
            {
                int p = target.IndexOf('/', target.IndexOf("//") + 2);
                target = p < 0 ? "/" : target.Substring(p);
            }
            int q = target.IndexOf('?');
            string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            string query = q < 0 ? "" : target.Substring(q + 1);

            int status;
            if (server.Files.FailureOf(path) != 0)
            {
                status = server.Files.FailureOf(path);
                Answer(status, "text/plain", Encoding.UTF8.GetBytes("failed on purpose\n"), method == "HEAD", null, keep);
            }
            else if (method == "POST" || method == "PUT")
            {
                Report r = Forms.Parse(method, path, query, h.TryGetValue("Content-Type", out string ct) ? ct : "", body);
                foreach (KeyValuePair<string, string> kv in h) r.Headers[kv.Key] = kv.Value;
                server.AddReport(r);
                status = 200;
                Answer(status, "text/plain", Encoding.UTF8.GetBytes("ok"), false, null, keep);
            }
            else if (method == "GET" || method == "HEAD")
            {
                byte[] data = server.Files.Get(path);
                if (data == null)
                {
                    status = 404;
                    Answer(status, "text/plain", Encoding.UTF8.GetBytes("not found\n"), method == "HEAD", null, keep);
                }
                else status = ServeFile(method, path, data, h, keep);
            }
            else
            {
                status = 405;
                Answer(status, "text/plain", new byte[0], false, null, keep);
            }
            server.AddRequest(method + " " + target + " " + status);
            return keep;
        }

        int ServeFile(string method, string path, byte[] data, Dictionary<string, string> h, bool keep)
        {
            string type = ContentType(path);
            if (h.TryGetValue("Range", out string range) && range.StartsWith("bytes="))
            {
                string[] ab = range.Substring(6).Split(',')[0].Split('-');
                long from, to = data.Length - 1;
                if (ab[0].Length == 0)
                {
                    from = Math.Max(0, data.Length - long.Parse(ab[1]));
                }
                else
                {
                    from = long.Parse(ab[0]);
                    if (ab.Length > 1 && ab[1].Length > 0) to = Math.Min(to, long.Parse(ab[1]));
                }
                if (from >= data.Length || from > to)
                {
                    Answer(416, type, new byte[0], method == "HEAD", "Content-Range: bytes */" + data.Length, keep);
                    return 416;
                }
                byte[] part = new byte[to - from + 1];
                Array.Copy(data, from, part, 0, part.Length);
                Answer(206, type, part, method == "HEAD", "Content-Range: bytes " + from + "-" + to + "/" + data.Length, keep);
                return 206;
            }
            Answer(200, type, data, method == "HEAD", null, keep);
            return 200;
        }

        static string ContentType(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".json": return "application/json";
                case ".xml": return "text/xml; charset=utf-8";
                case ".txt": case ".lua": return "text/plain; charset=utf-8";
                default: return "application/octet-stream";
            }
        }

        void Answer(int status, string type, byte[] body, bool headOnly, string extra, bool keep)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("HTTP/1.1 ").Append(status).Append(' ').Append(Reason(status)).Append("\r\n");
            sb.Append("Content-Type: ").Append(type).Append("\r\n");
            sb.Append("Content-Length: ").Append(body.Length).Append("\r\n");
            sb.Append("Accept-Ranges: bytes\r\n");
            if (extra != null) sb.Append(extra).Append("\r\n");
            sb.Append(keep ? "Connection: keep-alive\r\n" : "Connection: close\r\n");
            sb.Append("\r\n");
            byte[] hb = Encoding.ASCII.GetBytes(sb.ToString());
            stream.Write(hb, 0, hb.Length);
            if (!headOnly) stream.Write(body, 0, body.Length);
            stream.Flush();
        }

        static string Reason(int s)
        {
            switch (s)
            {
                case 200: return "OK";
                case 206: return "Partial Content";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 416: return "Range Not Satisfiable";
                case 500: return "Internal Server Error";
                case 503: return "Service Unavailable";
                default: return "Status";
            }
        }

        string ReadHead()
        {
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                int b;
                try { b = stream.ReadByte(); }
                catch (Exception) { return null; }
                if (b < 0) return null;
                ms.WriteByte((byte)b);
                byte[] a = ms.GetBuffer();
                long n = ms.Length;
                if (n >= 4 && a[n - 4] == '\r' && a[n - 3] == '\n' && a[n - 2] == '\r' && a[n - 1] == '\n') break;
                if (n > 65536) return null;
            }
            string s = Encoding.ASCII.GetString(ms.ToArray());
            return s.Substring(0, s.Length - 4);
        }

        byte[] ReadBody(Dictionary<string, string> h)
        {
            if (h.TryGetValue("Transfer-Encoding", out string te) && te.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                MemoryStream all = new MemoryStream();
                while (true)
                {
                    string line = ReadLine();
                    int n = Convert.ToInt32(line.Split(';')[0].Trim(), 16);
                    if (n == 0)
                    {
                        while (ReadLine().Length > 0) { }
                        return all.ToArray();
                    }
                    byte[] chunk = ReadExactly(n);
                    all.Write(chunk, 0, n);
                    ReadLine();
                }
            }
            if (h.TryGetValue("Content-Length", out string cl) && int.TryParse(cl, out int len) && len > 0) return ReadExactly(len);
            return new byte[0];
        }

        string ReadLine()
        {
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0 || b == '\n') break;
                if (b != '\r') sb.Append((char)b);
            }
            return sb.ToString();
        }

        byte[] ReadExactly(int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = stream.Read(b, got, n - got);
                if (r <= 0) throw new EndOfStreamException();
                got += r;
            }
            return b;
        }
    }
}
