/*
 * Drives the game and chat sockets through the same SandyLuaIO calls Lua uses, against the
 * loopback GameServer, and checks both what the server recorded and what reached a registered
 * command. Each test starts from NetScene.Fresh and joins the parsers and a Cmd with Join.
 * Game-socket tests then log in with Login, which sends 1000 in the clear and sets the key taken
 * from the answer, so later traffic on that socket is ciphered. Tests wait with GameState.Until,
 * which runs frames so that messages from the socket threads get routed on the main thread.
 * Several tests then run extra frames, so that a late duplicate would still show up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using LoopbackServer;
using UnityEngine;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// The game and chat sockets as Lua drives them through SandyLuaIO (GameSocket, ChatSocket,
    /// SandySocketManager and its three socket threads) against the loopback server; received
    /// messages parsed through ServerCodeCollection and routed by ReceiveSocketDataMediator and
    /// SandyCommand to a registered command. Then the framing and error paths.
    /// </summary>
    public class SocketTests : NetTest
    {
        // A command as the game registers one on the receive mediator: one method per message name.
        // Pooled proxies are cleared after routing, so each call keeps a copy of the items.
        public class Cmd : SandyCommand
        {
            /// <summary>
            /// Each list gets one entry per routed message of its name, in arrival order, holding a
            /// copy of that message's items.
            /// </summary>
            public readonly List<object[]> logins = new List<object[]>();
            public readonly List<object[]> keeps = new List<object[]>();
            public readonly List<object[]> chatKeeps = new List<object[]>();
            public readonly List<object[]> news = new List<object[]>();

            /// <summary>
            /// Reads items from index 0 until getItemData returns null. As the tests use them,
            /// items 0 to 2 are the head and two shorts, followed by whatever the parser adds; a
            /// null item would end the list early.
            /// </summary>
            static object[] Items(SandySocketReceiveDataProxy d)
            {
                List<object> ls = new List<object>();
                for (int i = 0; d.getItemData(i) != null; i++) ls.Add(d.getItemData(i));
                return ls.ToArray();
            }

            /// <summary>
            /// Each method is named socketTo plus a message name, so 1000, keeyConnectMsg,
            /// chat_keeyConnectMsg and 2001 each land in their own list.
            /// </summary>
            public void socketTo1000(SandySocketReceiveDataProxy d) { logins.Add(Items(d)); }
            public void socketTokeeyConnectMsg(SandySocketReceiveDataProxy d) { keeps.Add(Items(d)); }
            public void socketTochat_keeyConnectMsg(SandySocketReceiveDataProxy d) { chatKeeps.Add(Items(d)); }
            public void socketTo2001(SandySocketReceiveDataProxy d) { news.Add(Items(d)); }
        }

        // GameMain.initCore's join: the model locator registers the parsers; the game's command on
        // the receive mediator that SandyLuaIO hands to Lua.
        static Cmd Join()
        {
            GameModelLocator.Instance().init();
            Cmd cmd = new Cmd();
            SandyLuaIO.getReceiveSocketDataCommand().registerCommand(cmd);
            return cmd;
        }

        static bool Send(short head, params string[] texts)
        {
            // Builds a proxy for the head, appends each text as a length-prefixed string field and
            // returns what sendMainSocketDataProxy returns. That result is false once the socket
            // is down, as ServerClosingRaisesDisconnect checks.
            SandySocketSendDataProxy d = SandyLuaIO.getSocketSendDataProxy(head);
            foreach (string t in texts) d.addStringData(t);
            return SandyLuaIO.sendMainSocketDataProxy(d);
        }

        // Connects the game socket and logs in: 1000 in the clear, the key from the answer's body (a
        // string) set as Lua sets it.
        static byte[] Login(GameServer server, Cmd cmd)
        {
            SandyLuaIO.connectGameSocket("127.0.0.1", server.GamePort);
            Assert.True(GameState.Until(() => SandyLuaIO.isGameSocketConnect()));
            Assert.True(Send(1000, "user1"));
            Assert.True(GameState.Until(() => cmd.logins.Count == 1));
            // Item 3 is the answer body. Its first two bytes are the string's length prefix, so
            // skipping them leaves the key bytes.
            byte[] body = (byte[])cmd.logins[0][3];
            byte[] key = body.Skip(2).ToArray();
            SandyLuaIO.setGameSocketKey(key);
            return key;
        }

        // Messages the socket manager has taken in so far (its socket log, or a parser error).
        static int Received()
        {
            // Counts both kinds of line, so that a frame read with the wrong key, which may fail
            // parsing instead of being logged as received, still shows that the manager took
            // something in.
            lock (Host.Log) return Host.Log.Count(l => l.StartsWith("[socket] receive") || l.Contains("socket parser error"));
        }

        static byte[] Utf(string s)
        {
            byte[] b = Encoding.UTF8.GetBytes(s);
            // A 2-byte big-endian length, then the UTF-8 bytes. For example "user1" gives 0,5
            // followed by five bytes, and "é" gives 0,2 followed by its two UTF-8 bytes.
            return new byte[] { (byte)(b.Length >> 8), (byte)b.Length }.Concat(b).ToArray();
        }

        [Fact]
        public void GameSocketLogsInThenCiphersBothWays()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            List<SandyEvent> up = NetScene.Listen(SandyEventEnum.connNetSucEvent);

            SandyLuaIO.connectGameSocket("127.0.0.1", server.GamePort);
            Assert.True(GameState.Until(() => SandyLuaIO.isGameSocketConnect()));
            // data2 is true here for the game socket; in ChatSocketKeepsAliveInTheClear it is
            // false for the chat socket.
            Assert.True(GameState.Until(() => up.Count == 1));
            Assert.Equal(true, up[0].data2);
            // Before the key only 1000 leaves the main socket.
            Send(1004);
            Assert.True(Send(1000, "user1"));
            Assert.True(GameState.Until(() => cmd.logins.Count == 1));
            // Single proves that the earlier 1004 never reached the server, and that the login
            // went out unciphered with a string body.
            SocketMessage first = Assert.Single(server.Messages);
            Assert.Equal(1000, first.Head);
            Assert.False(first.Ciphered);
            Assert.Equal(Utf("user1"), first.Body);
            byte[] key = ((byte[])cmd.logins[0][3]).Skip(2).ToArray();
            // The key Lua reads from the answer must be the one the server last issued, or the
            // ciphered steps below would not decode.
            Assert.Equal(server.LastKey, key);
            SandyLuaIO.setGameSocketKey(key);

            // Ciphered out: the fields as the send proxy writes them; ciphered in: 1004 parsed by
            // GameServerCode.keeyConnectMsg (time as item 3, then the text).
            SandySocketSendDataProxy d = SandyLuaIO.getSocketSendDataProxy(2002, 7);
            d.addShortData(-2);
            d.addIntData(300000);
            d.addLongData(1L << 40);
            d.addByteData(9);
            d.addStringData("é");
            Assert.True(SandyLuaIO.sendMainSocketDataProxy(d));
            Assert.True(Send(1004));
            Assert.True(GameState.Until(() => cmd.keeps.Count == 1));
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // Item 3 of a 1004 is a Unix time in milliseconds and must fall within the last
            // minute; item 4 is an empty text.
            Assert.InRange((long)cmd.keeps[0][3], now - 60000, now);
            Assert.Equal("", cmd.keeps[0][4]);
            SocketMessage sent = server.Messages.Single(m => m.Head == 2002);
            Assert.True(sent.Ciphered);
            Assert.Equal(7, sent.BackCode);
            // The fields in order, big-endian: -2 as ff fe, 300000 as 00 04 93 e0, 1<<40 as eight
            // bytes with 01 third, the byte 9, and then "é" with its length prefix.
            Assert.Equal(new byte[] { 0xff, 0xfe, 0, 4, 0x93, 0xe0, 0, 0, 1, 0, 0, 0, 0, 0, 9 }.Concat(Utf("é")), sent.Body);
            Assert.True(server.Messages.Single(m => m.Head == 1004).Ciphered);
        }

        [Fact]
        public void ChatSocketKeepsAliveInTheClear()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            List<SandyEvent> up = NetScene.Listen(SandyEventEnum.connNetSucEvent);

            SandyLuaIO.connectChatSocket("127.0.0.1", server.ChatPort);
            Assert.True(GameState.Until(() => SandyLuaIO.isChatSocketConnect() && up.Count == 1));
            Assert.Equal(false, up[0].data2);
            // Sends 5005 with no fields. No key is ever set on the chat socket, so the message
            // travels unciphered, as the last assertion checks.
            Assert.True(SandyLuaIO.sendChatSocketDataProxy(SandyLuaIO.getSocketSendDataProxy(5005)));
            Assert.True(GameState.Until(() => cmd.chatKeeps.Count == 1));
            Assert.Equal(new object[] { (short)5005, (short)0, (short)0 }, cmd.chatKeeps[0].Take(3));
            Assert.IsType<long>(cmd.chatKeeps[0][3]);
            Assert.False(server.Messages[0].Ciphered);
        }

        [Fact]
        public void ServerMessageRoutedToItsCommand()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            Login(server, cmd);

            Assert.Equal(1, server.Push(false, 0, (2001, 0, new byte[] { 1, 2, 3 })));
            Assert.True(GameState.Until(() => cmd.news.Count == 1));
            // The pushed body comes back byte for byte as item 3, after the head and two zero
            // shorts.
            Assert.Equal(new object[] { (short)2001, (short)0, (short)0, new byte[] { 1, 2, 3 } }, cmd.news[0]);
        }

        [Fact]
        public void ServerClosingRaisesDisconnect()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            List<SandyEvent> down = NetScene.Listen(SandyEventEnum.connNetDisEvent);
            Login(server, cmd);

            // Once the server drops the connection, the disconnect event's data2 is true, the
            // socket reports that it is not connected, and Send refuses.
            server.Drop(false);
            Assert.True(GameState.Until(() => down.Count == 1));
            Assert.Equal(true, down[0].data2);
            Assert.False(SandyLuaIO.isGameSocketConnect());
            Assert.False(Send(1004));
        }

        [Fact]
        public void ClosedPortTriedThreeTimesThenFault()
        {
            NetScene.Fresh();
            // Port 0 lets the OS pick a free port. Stopping the listener right away leaves nothing
            // listening there, so the connects are refused.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            List<SandyEvent> retries = NetScene.Listen(SandyEventEnum.connNetRetryEvent);
            List<SandyEvent> faults = NetScene.Listen(SandyEventEnum.connNetFaultEvent);

            SandyLuaIO.connectGameSocket("127.0.0.1", port);
            Assert.True(GameState.Until(() => faults.Count == 1));
            // Extra frames after the fault let any stray retry or second fault show up before the
            // counts are checked: three retries and one fault.
            Host.Run(10);
            Assert.Equal(3, retries.Count);
            Assert.Single(faults);
            Assert.False(SandyLuaIO.isGameSocketConnect());
        }

        [Fact]
        public void FrameSplitAcrossReadsIsJoined()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            Login(server, cmd);
            // The byte values run 0 to 255 and wrap, so a misplaced chunk changes the compared
            // array.
            byte[] big = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();

            // Cut inside the length field; the frame is longer than one 2048-byte read.
            server.Push(false, 2, (2001, 0, big));
            Assert.True(GameState.Until(() => cmd.news.Count == 1));
            Assert.Equal(big, cmd.news[0][3]);
        }

        [Fact]
        public void SeveralFramesInOneReadEachRouted()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            Login(server, cmd);

            server.Push(false, 0, (2001, 0, new byte[] { 1 }), (1004, 0, new byte[8].Concat(Utf("t")).ToArray()), (2001, 0, new byte[] { 2 }));
            Assert.True(GameState.Until(() => cmd.news.Count == 2 && cmd.keeps.Count == 1));
            Assert.Equal(new byte[] { 1 }, cmd.news[0][3]);
            Assert.Equal(new byte[] { 2 }, cmd.news[1][3]);
            Assert.Equal("t", cmd.keeps[0][4]);
        }

        [Fact]
        public void ManyFramesArrivingWhileTheGameReadsThemAreEachRoutedOnceInOrder()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            Login(server, cmd);
            const int n = 20000;

            // The socket's thread keeps taking frames in while the frames read them out.
            server.Push(false, 0, Enumerable.Range(0, n).Select(i => ((short)2001, (short)0, BitConverter.GetBytes(i))).ToArray());
            // The wait's result is not asserted; the order check below fails with the full
            // sequences if frames went missing. Each body is its index as a little-endian int from
            // BitConverter, so the decoded list must be exactly 0 to 19999, with nothing dropped,
            // repeated or swapped.
            GameState.Until(() => cmd.news.Count >= n);
            Host.Run(5);
            Assert.Equal(Enumerable.Range(0, n), cmd.news.Select(m => BitConverter.ToInt32((byte[])m[3], 0)));
        }

        [Fact]
        public void WrongKeyGarblesBothWays()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            byte[] key = Login(server, cmd);
            // XOR with 0x5a flips bits in every byte, so every key byte differs from the real one.
            SandyLuaIO.setGameSocketKey(key.Select(b => (byte)(b ^ 0x5a)).ToArray());
            int seen = Received();

            Assert.True(Send(1004));
            server.Push(false, 0, (2001, 0, new byte[] { 1 }));
            // With the wrong key the server decodes something other than 1004 as the head. Waiting
            // for Received to grow shows that the pushed 2001 was taken in, not left pending.
            Assert.True(GameState.Until(() => server.Messages.Count == 2 && Received() > seen));
            Assert.NotEqual(1004, server.Messages[1].Head);
            // The right key again: what follows is read, what came before was not.
            SandyLuaIO.setGameSocketKey(key);
            server.Push(false, 0, (2001, 0, new byte[] { 2 }));
            Assert.True(Send(1004));
            Assert.True(GameState.Until(() => cmd.news.Count == 1 && cmd.keeps.Count == 1));
            Host.Run(5);
            // Only the second push is routed, so the frame read under the wrong key is not routed
            // again after the key is restored.
            Assert.Equal(new byte[] { 2 }, Assert.Single(cmd.news)[3]);
            Assert.Single(cmd.keeps);
        }

        [Fact]
        public void ReconnectLogsInAgainInTheClear()
        {
            string dir = NetScene.Fresh();
            using GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            Login(server, cmd);

            // reconnectGameSocket opens a new connection. An answer to a second 1000 sent
            // afterwards shows that the server reads it as a clear login.
            GameSocket.Instance().reconnectGameSocket();
            Assert.True(GameState.Until(() => SandyLuaIO.isGameSocketConnect()));
            Assert.True(Send(1000, "user1"));
            Assert.True(GameState.Until(() => cmd.logins.Count == 2), "no answer to the second login");
        }

        [Fact]
        public void ServerGoneThenReconnectFails()
        {
            string dir = NetScene.Fresh();
            // The server is not in a using block because the test stops it itself. After Stop the
            // disconnect comes first, and the reconnect then ends in a fault event instead of a
            // connection.
            GameServer server = NetScene.Server(dir);
            Cmd cmd = Join();
            List<SandyEvent> down = NetScene.Listen(SandyEventEnum.connNetDisEvent);
            List<SandyEvent> faults = NetScene.Listen(SandyEventEnum.connNetFaultEvent);
            Login(server, cmd);

            server.Stop();
            Assert.True(GameState.Until(() => down.Count == 1));
            GameSocket.Instance().reconnectGameSocket();
            Assert.True(GameState.Until(() => faults.Count == 1));
            Assert.False(SandyLuaIO.isGameSocketConnect());
        }
    }
}
