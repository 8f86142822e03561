// Stand-in of the game's servers, on the loopback interface only: one port answers HTTP and HTTPS
// (the first byte of a connection tells TLS from plain text) with the files of a www folder, the
// report endpoints (every POST is accepted and recorded), and two TCP ports stand in for the game
// and chat sockets. It names nothing real: every address it hands out is 127.0.0.1 and its ports.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace LoopbackServer
{
    public sealed class GameServer : IDisposable
    {
        /// <summary>The HTTP and HTTPS port (one port for both).</summary>
        public int Port { get; private set; }
        public int HttpsPort => Port;
        public int GamePort { get; private set; }
        public int ChatPort { get; private set; }

        /// <summary>The self-signed certificate made at start; the client trusts it (Host.TrustedCertificate).</summary>
        public X509Certificate2 Certificate { get; private set; }

        /// <summary>"127.0.0.1:port": the authority the data files name as {HOST}.</summary>
        public string HostPort => "127.0.0.1:" + Port;
        public string HttpUrl => "http://" + HostPort;
        public string HttpsUrl => "https://" + HostPort;

        public Www Files { get; private set; }

        /// <summary>The cipher key last sent in answer to 1000 (null before).</summary>
        public byte[] LastKey { get; internal set; }

        readonly List<Report> reports = new List<Report>();
        readonly List<string> requests = new List<string>();
        readonly List<SocketMessage> messages = new List<SocketMessage>();
        TcpListener http, game, chat;
        volatile bool stopped;
        readonly List<TcpClient> clients = new List<TcpClient>();
        readonly List<SocketConnection> sockets = new List<SocketConnection>();

        /// <summary>Every form POSTed so far, oldest first (a copy).</summary>
        public List<Report> Reports { get { lock (reports) return new List<Report>(reports); } }

        /// <summary>Every HTTP request so far as "METHOD /path?query STATUS" (a copy).</summary>
        public List<string> Requests { get { lock (requests) return new List<string>(requests); } }

        /// <summary>Every socket frame received so far (a copy).</summary>
        public List<SocketMessage> Messages { get { lock (messages) return new List<SocketMessage>(messages); } }

        /// <summary>Raised (on a server thread) after each recorded report.</summary>

        /// <summary>
        /// Starts the server on free loopback ports, serving wwwFolder (see Www for what it makes of
        /// the folder's files).
        /// </summary>
        public static GameServer Start(string wwwFolder)
        {
            GameServer s = new GameServer();
            s.Certificate = SelfSigned.Make();
            s.http = Listen();
            s.game = Listen();
            s.chat = Listen();
            s.Port = ((IPEndPoint)s.http.LocalEndpoint).Port;
            s.GamePort = ((IPEndPoint)s.game.LocalEndpoint).Port;
            s.ChatPort = ((IPEndPoint)s.chat.LocalEndpoint).Port;
            s.Files = new Www(wwwFolder, s.Placeholders());
            s.Loop(s.http, c => new HttpConnection(s, c).Run(), "http");
            s.Loop(s.game, c => new SocketConnection(s, c, false).Run(), "game");
            s.Loop(s.chat, c => new SocketConnection(s, c, true).Run(), "chat");
            return s;
        }

        /// <summary>The values of the placeholders that served text files may hold.</summary>
        public Dictionary<string, string> Placeholders()
        {
            return new Dictionary<string, string>
            {
                { "{HOST}", HostPort },
                { "{HTTP}", HttpUrl },
                { "{HTTPS}", HttpsUrl },
                { "{IP}", "127.0.0.1" },
                { "{PORT}", Port.ToString() },
                { "{GAME_PORT}", GamePort.ToString() },
                { "{CHAT_PORT}", ChatPort.ToString() },
            };
        }

        static TcpListener Listen()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            return l;
        }

        void Loop(TcpListener l, Action<TcpClient> serve, string name)
        {
            Thread t = new Thread(() =>
            {
                while (!stopped)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    lock (clients) clients.Add(c);
                    Thread w = new Thread(() =>
                    {
                        try { serve(c); }
                        catch (Exception) { }
                        finally
                        {
                            try { c.Close(); } catch (Exception) { }
                            lock (clients) clients.Remove(c);
                        }
                    });
                    w.IsBackground = true;
                    w.Name = "GameServer " + name;
                    w.Start();
                }
            });
            t.IsBackground = true;
            t.Name = "GameServer accept " + name;
            t.Start();
        }

        internal bool Stopped => stopped;

        internal void AddReport(Report r)
        {
            lock (reports) reports.Add(r);
        }

        internal void AddRequest(string line)
        {
            lock (requests) requests.Add(line);
        }

        internal void AddMessage(SocketMessage m)
        {
            lock (messages) messages.Add(m);
        }

        internal void Track(SocketConnection c, bool open)
        {
            lock (sockets) { if (open) sockets.Add(c); else sockets.Remove(c); }
        }

        List<SocketConnection> Sockets(bool chat)
        {
            lock (sockets) return sockets.FindAll(c => c.IsChat == chat);
        }

        /// <summary>
        /// Sends messages unasked to every open game (or chat) connection: each a frame of head, back
        /// code 0, the error code and the body, ciphered as that connection's answers are, all in one
        /// write; with split > 0 the first split bytes go first and the rest about 50 ms later.
        /// Returns the number of connections written to.
        /// </summary>
        public int Push(bool chat, int split, params (short head, short errorCode, byte[] body)[] msgs)
        {
            List<SocketConnection> to = Sockets(chat);
            foreach (SocketConnection c in to) c.Push(split, msgs);
            return to.Count;
        }

        /// <summary>Closes every open game (or chat) connection; the port keeps listening.</summary>
        public void Drop(bool chat)
        {
            foreach (SocketConnection c in Sockets(chat)) c.Close();
        }

        /// <summary>Stops listening and closes every open connection.</summary>
        public void Stop()
        {
            if (stopped) return;
            stopped = true;
            foreach (TcpListener l in new[] { http, game, chat })
            {
                try { l.Stop(); } catch (Exception) { }
            }
            lock (clients)
            {
                foreach (TcpClient c in clients)
                {
                    try { c.Close(); } catch (Exception) { }
                }
                clients.Clear();
            }
        }

        public void Dispose() { Stop(); }
    }

    /// <summary>One POSTed form: its path, its fields and its files.</summary>
    public sealed class Report
    {
        public string Method;
        public string Path;
        public string Query;
        public string ContentType;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body;

        public override string ToString()
        {
            List<string> f = new List<string>();
            foreach (KeyValuePair<string, string> kv in Fields) f.Add(kv.Key + "=" + kv.Value);
            return Method + " " + Path + " {" + string.Join(", ", f) + "}";
        }
    }

    /// <summary>One frame received on the game or chat socket, after deciphering.</summary>
    public sealed class SocketMessage
    {
        public bool Chat;
        public bool Ciphered;
        public short Head;
        public short BackCode;
        public short Index;
        public byte[] Body;

        public override string ToString()
        {
            return (Chat ? "chat " : "game ") + Head + " back " + BackCode + " index " + Index + " body " + Body.Length + (Ciphered ? " (ciphered)" : "");
        }
    }
}
