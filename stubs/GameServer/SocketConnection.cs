// Stand-in helper of the game server stand-in: one game or chat socket connection, in the client's
// wire format (src/ByteArray.cs): frames of int32 L (big-endian, counting its own 4 bytes) and a
// payload; a sent payload is short head, short backCode, short index, fields; an answer is short
// head, short backCode, short errorCode (0), body; strings are a ushort byte count and UTF-8.
//  - game socket: head 1000 (in the clear) is answered in the clear with a new cipher key as the body
//    (a string); from then on frames both ways are ciphered with it (the XOR of src/DES.cs). 1004 is
//    answered with int64 server time (ms) and a string.
//  - chat socket: never ciphered; 5005 is answered with int64 server time (ms).
// Every other frame is recorded (GameServer.Messages) and not answered. Tests may push messages
// unasked (GameServer.Push) and close the connections (GameServer.Drop).
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace LoopbackServer
{
    internal sealed class SocketConnection
    {
        const string keyChars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
        readonly GameServer server;
        readonly TcpClient client;
        readonly bool chat;
        byte[] key;
        NetworkStream stream;

        internal SocketConnection(GameServer server, TcpClient client, bool chat)
        {
            this.server = server;
            this.client = client;
            this.chat = chat;
        }

        internal bool IsChat => chat;

        internal void Run()
        {
            stream = client.GetStream();
            server.Track(this, true);
            try { Serve(); }
            finally { server.Track(this, false); }
        }

        void Serve()
        {
            while (!server.Stopped)
            {
                byte[] len = Read(4);
                if (len == null) return;
                int l = (len[0] << 24) | (len[1] << 16) | (len[2] << 8) | len[3];
                if (l < 4 || l > 16 * 1024 * 1024) return;
                byte[] payload = Read(l - 4);
                if (payload == null) return;
                bool ciphered = key != null;
                if (ciphered) payload = Cipher.Apply(payload, key);
                if (payload.Length < 6) continue;
                SocketMessage m = new SocketMessage
                {
                    Chat = chat,
                    Ciphered = ciphered,
                    Head = Short(payload, 0),
                    BackCode = Short(payload, 2),
                    Index = Short(payload, 4),
                    Body = new byte[payload.Length - 6],
                };
                Array.Copy(payload, 6, m.Body, 0, m.Body.Length);
                server.AddMessage(m);
                Answer(m);
            }
        }

        void Answer(SocketMessage m)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            if (!chat && m.Head == 1000)
            {
                byte[] k = NewKey();
                Send(Message(m, w => WriteString(w, Encoding.ASCII.GetString(k))), null);
                key = k;
                server.LastKey = k;
            }
            else if (!chat && m.Head == 1004)
            {
                Send(Message(m, w => { WriteLong(w, now); WriteString(w, ""); }), key);
            }
            else if (chat && m.Head == 5005)
            {
                Send(Message(m, w => WriteLong(w, now)), null);
            }
        }

        internal void Push(int split, (short head, short errorCode, byte[] body)[] msgs)
        {
            MemoryStream all = new MemoryStream();
            foreach (var m in msgs)
            {
                MemoryStream w = new MemoryStream();
                WriteShort(w, m.head);
                WriteShort(w, 0);
                WriteShort(w, m.errorCode);
                w.Write(m.body, 0, m.body.Length);
                byte[] f = Frame(w.ToArray(), key);
                all.Write(f, 0, f.Length);
            }
            byte[] b = all.ToArray();
            lock (this)
            {
                if (split <= 0 || split >= b.Length) { stream.Write(b, 0, b.Length); return; }
                stream.Write(b, 0, split);
                stream.Flush();
                System.Threading.Thread.Sleep(50);
                stream.Write(b, split, b.Length - split);
            }
        }

        internal void Close()
        {
            try { client.Close(); } catch (Exception) { }
        }

        static byte[] NewKey()
        {
            byte[] k = new byte[8];
            Random r = Random.Shared;
            for (int i = 0; i < k.Length; i++) k[i] = (byte)keyChars[r.Next(keyChars.Length)];
            return k;
        }

        static byte[] Message(SocketMessage to, Action<MemoryStream> body)
        {
            MemoryStream w = new MemoryStream();
            WriteShort(w, to.Head);
            WriteShort(w, to.BackCode);
            WriteShort(w, 0);
            body(w);
            return w.ToArray();
        }

        void Send(byte[] payload, byte[] cipherKey)
        {
            byte[] frame = Frame(payload, cipherKey);
            lock (this) stream.Write(frame, 0, frame.Length);
        }

        static byte[] Frame(byte[] payload, byte[] cipherKey)
        {
            if (cipherKey != null) payload = Cipher.Apply(payload, cipherKey);
            int l = payload.Length + 4;
            byte[] frame = new byte[l];
            frame[0] = (byte)(l >> 24); frame[1] = (byte)(l >> 16); frame[2] = (byte)(l >> 8); frame[3] = (byte)l;
            Array.Copy(payload, 0, frame, 4, payload.Length);
            return frame;
        }

        static short Short(byte[] b, int i) { return (short)((b[i] << 8) | b[i + 1]); }
        static void WriteShort(Stream w, short v) { w.WriteByte((byte)(v >> 8)); w.WriteByte((byte)v); }
        static void WriteLong(Stream w, long v) { for (int s = 56; s >= 0; s -= 8) w.WriteByte((byte)(v >> s)); }

        static void WriteString(Stream w, string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            WriteShort(w, (short)(ushort)b.Length);
            w.Write(b, 0, b.Length);
        }

        byte[] Read(int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r;
                try { r = stream.Read(b, got, n - got); }
                catch (Exception) { return null; }
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }
    }

    /// <summary>
    /// The socket cipher of the client (src/DES.cs), the same both ways: with n bytes, a key of k
    /// bytes and s = ceil(n / k), byte i is XORed with key[(i + min(s - 1, i / s)) % k].
    /// </summary>
    public static class Cipher
    {
        public static byte[] Apply(byte[] data, byte[] key)
        {
            int n = data.Length, k = key.Length;
            byte[] r = new byte[n];
            if (n == 0 || k == 0) return r;
            int s = n / k + (n % k == 0 ? 0 : 1);
            for (int i = 0; i < n; i++) r[i] = (byte)(data[i] ^ key[(i + Math.Min(s - 1, i / s)) % k]);
            return r;
        }
    }
}
