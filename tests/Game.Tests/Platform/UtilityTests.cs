using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using LuaInterface;
using UnityEngine;
using UnityHeapEx;
using Xunit;

namespace Game.Tests.Platform
{
    // The utilities, each through the calls its users make.
    public class UtilityTests
    {
        [Fact]
        public void StringUtils_names_types_and_cleans_loader_urls()
        {
            PlatformScene.Fresh();
            const string url = "http://127.0.0.1//res//ui/ui_main.assetbundle?v=3";

            // getNameByURL drops the folders, the extension and the query, so "ui_main" comes out
            // despite the doubled slashes and "?v=3".
            Assert.Equal("ui_main", StringUtils.getNameByURL(url));
            Assert.Equal("assetbundle", StringUtils.getTypeByURL(url));
            Assert.True(StringUtils.isAssetBundle(url));
            Assert.True(StringUtils.isAssetBundle("http://h/res/scene/city.unity3d?v=3"));
            // An extension that is not a resource kind gives an empty type rather than "doc".
            Assert.Equal("", StringUtils.getTypeByURL("http://h/a/readme.doc"));
            // remove2Line collapses each doubled slash after the scheme but leaves the "//" that
            // follows "http:".
            Assert.Equal("http://127.0.0.1/res/ui/ui_main.assetbundle?v=3", StringUtils.remove2Line(url));
            // For a file URL the result keeps three slashes after "file:" and drops the embedded
            // newline, so "a/\nb.png" becomes "a/b.png".
            Assert.Equal("file:///tmp/a/b.png", StringUtils.remove2Line("file:////tmp//a/\nb.png"));
            // The encoding is UTF-8 with lowercase hex: the one Chinese character becomes three
            // bytes, and the space becomes %20, not "+".
            Assert.Equal("%e4%b8%ad%20", StringUtils.UrlEncode("中 "));
            Assert.True(StringUtils.isChinaChar("a中"));
        }

        [Fact]
        public void UrlEncode_writes_each_byte_as_two_hex_digits()
        {
            PlatformScene.Fresh();
            // Each byte is encoded, even plain letters ('A' becomes %41), and small bytes keep a
            // leading zero (tab becomes %09).
            Assert.Equal("%09%0a%41", StringUtils.UrlEncode("\t\nA"));
        }

        [Fact]
        public void ConvertUtils_converts_bytes_numbers_and_xml()
        {
            PlatformScene.Fresh();
            // 200 is read as a signed byte: 200 - 256 = -56.
            Assert.Equal(-56, ConvertUtils.byteToInt(200));
            Assert.Equal("熹妃 ok", ConvertUtils.byteArrayToString(ConvertUtils.stringToByteArray("熹妃 ok")));
            Assert.Empty(ConvertUtils.stringToByteArray(null));
            // 2.1 becomes 3, so floatToint rounds up here instead of truncating to 2.
            Assert.Equal(3, ConvertUtils.floatToint(2.1f));
            Assert.Equal("a,b", ConvertUtils.arrayToString(new ArrayList { "a", "b" }, ","));

            var doc = new XmlDocument();
            doc.LoadXml("<AppConfig PC=\"pc1\"><v n=\"1\"/></AppConfig>");
            // The assertions check only substrings, so the XML declaration and indentation are
            // free to vary; the self-closing element is expected with a space before "/>".
            string xml = ConvertUtils.ConvertXmlToString(doc);
            Assert.Contains("<AppConfig PC=\"pc1\">", xml);
            Assert.Contains("<v n=\"1\" />", xml);
        }

        /// <summary>
        /// Both the properties and the lower-case fields exist because the reflection calls here
        /// work on properties, while PropertyCopyLuaUseData fills fields named after the Lua table
        /// keys.
        /// </summary>
        public class Role
        {
            public string Name { get; set; }
            public int? Level { get; set; }
            public double level;          // Lua numbers come as double
            public string name;
            public static string Tag { get { return "role"; } }
        }

        [Fact]
        public void ClassUtils_reads_writes_copies_and_serialises()
        {
            PlatformScene.Fresh();
            var role = new Role { Name = "a" };
            // The string "5" is converted to the int? type of Level before it is set.
            ClassUtils.SetValue(role, "Level", "5");
            Assert.Equal(5, role.Level);
            Assert.Equal("a", ClassUtils.GetValue(role, "Name"));
            // A member that does not exist reads as an empty string, not null, and does not throw.
            Assert.Equal(string.Empty, ClassUtils.GetValue(role, "Missing"));
            Assert.Equal("5", ClassUtils.GetValueReStr(role, "Level"));
            Assert.Equal("role", ClassUtils.GetStaticVariableValue(typeof(Role), "Tag"));
            Assert.Equal("0", ClassUtils.GetVariableValue(typeof(List<int>), "Count")); // an instance property, read off a new one
            Assert.Contains("<Name>a</Name>", ClassUtils.ObjectToXml(role));

            LuaScriptMgr.Instance.Init();
            LuaTable t = LuaScriptMgr.Instance.getLuaStateNew().DoString<LuaTable>("return { level = 7, name = 'b' }");
            // Each key of the Lua table goes to the field of the same name; the Lua number 7
            // arrives as a double, which is why level is declared double.
            Role copy = ClassUtils.PropertyCopyLuaUseData(t, new Role());
            Assert.Equal(7, copy.level);
            Assert.Equal("b", copy.name);
        }

        [Fact]
        public void SandyIO_writes_reads_lists_copies_and_deletes_files()
        {
            string dir = PlatformScene.Fresh();
            string a = Path.Combine(dir, "d1", "d2", "a.txt");
            SandyIO.CreateFile(a, "one");
            // With append true the text goes after the earlier line; both lines end in a newline,
            // as the expected "one\ntwo\n" shows. The Replace call makes the check pass whether
            // the line ends are \n or \r\n.
            SandyIO.CreateFile(a, "two", true);
            Assert.Equal("one\ntwo\n", SandyIO.LoadFile(a).Replace("\r\n", "\n"));
            // writeFile takes the text first and the path second, replaces the whole file and adds
            // no newline.
            SandyIO.writeFile("xy", a);
            Assert.Equal("xy", SandyIO.readFile(a));
            SandyIO.CreateFileByByte(Path.Combine(dir, "d1", "b.lua"), new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, SandyIO.readFileByte(Path.Combine(dir, "d1", "b.lua")));
            File.WriteAllText(Path.Combine(dir, "d1", "b.lua.meta"), "");
            File.WriteAllText(Path.Combine(dir, "d1", "中.txt"), "");

            // getAllFile looks only at the given folder and not below it: with the ".lua" filter
            // only b.lua is listed, and the meta file and the .txt file are left out.
            Assert.Equal(new[] { "b.lua" }, SandyIO.getAllFile(Path.Combine(dir, "d1"), ".lua").Cast<FileInfo>().Select(f => f.Name));
            // Without a filter the three files directly in d1 are counted (b.lua, b.lua.meta and
            // 中.txt); a.txt in d2 is not.
            Assert.Equal(3, SandyIO.getAllFile(Path.Combine(dir, "d1")).Count);
            Assert.Equal(new[] { "d2" }, SandyIO.getAllDirectory(Path.Combine(dir, "d1")).Cast<DirectoryInfo>().Select(d => d.Name));

            SandyIO.CopyDirectory(Path.Combine(dir, "d1"), Path.Combine(dir, "copy"));
            // The copy goes down into subfolders, as the copied d2/a.txt shows.
            Assert.True(SandyIO.exitFile(Path.Combine(dir, "copy", "d2", "a.txt")));
            Assert.True(SandyIO.exitFile(Path.Combine(dir, "copy", "b.lua")));
            Assert.False(SandyIO.exitFile(Path.Combine(dir, "copy", "b.lua.meta")));   // not a copied kind
            Assert.False(SandyIO.exitFile(Path.Combine(dir, "copy", "中.txt")));       // Chinese names stay

            // copyFile creates the missing "new" folder before it copies.
            SandyIO.copyFile(a, Path.Combine(dir, "new", "a2.txt"));
            // The file holds "xy" after the earlier writeFile, so its size is 2 bytes.
            Assert.Equal(2, SandyIO.getFileSize(Path.Combine(dir, "new", "a2.txt")));
            Assert.True(SandyIO.DeleteFile(Path.Combine(dir, "new", "a2.txt")));
            // Deleting a file that is already gone returns false instead of throwing.
            Assert.False(SandyIO.DeleteFile(Path.Combine(dir, "new", "a2.txt")));
            SandyIO.DeleteDir(Path.Combine(dir, "copy"));
            Assert.False(SandyIO.exitDir(Path.Combine(dir, "copy")));
        }

        [Fact]
        public void SandyIO_gives_the_crc_that_patches_carry()
        {
            string dir = PlatformScene.Fresh();
            string f = Path.Combine(dir, "p.pkg");
            File.WriteAllText(f, "123456789");
            // The CRC is returned as uppercase hex, with no prefix, for a fixed nine-byte input;
            // patch lists compare against this exact text, so a change in case or form would fail
            // their checks.
            Assert.Equal("CBF43926", SandyIO.getFileCRC(f));
        }

        [Fact]
        public void SandyIO_missing_files_read_as_empty()
        {
            string dir = PlatformScene.Fresh();
            string none = Path.Combine(dir, "none.txt");
            // A missing file gives null for bytes, but empty or zero for the text, size and
            // listing calls below.
            Assert.Null(SandyIO.readFileByte(none));
            Assert.Equal(string.Empty, SandyIO.LoadFile(none));
            Assert.Equal(string.Empty, SandyIO.readFile(none));
            Assert.Equal(0, SandyIO.getFileSizeByK(none));
            Assert.Empty(SandyIO.getAllFile(none));
        }

        [Fact]
        public void SandyIO_runs_commands_on_this_machines_shell()
        {
            string dir = PlatformScene.Fresh();
            string outFile = Path.Combine(dir, "out.txt");
            // The single quotes and the redirection are shell syntax, so runCmd hands its text to
            // a POSIX-style shell. WaitForExit is needed because runCmd returns while the process
            // is still running.
            var p = SandyIO.runCmd("echo made > '" + outFile + "'");
            Assert.True(p.WaitForExit(10000));
            Assert.Equal("made", File.ReadAllText(outFile).Trim());

            string script = Path.Combine(dir, "s.sh");
            File.WriteAllText(script, "echo from-script\n");
            SandyIO.runShell(script);
            // runShell sends the script's output to the log, where the test finds it.
            Assert.Contains(Host.Log, l => l.Contains("from-script"));
            // ExitCode is read with no wait first, and Process.ExitCode throws before the process
            // has exited, so this call returns only after its process has ended.
            Assert.Equal(0, SandyIO.runCmdTortoiseSvn("-c true").ExitCode);
        }

        [Fact]
        public void GameSaveData_reads_and_rewrites_its_record()
        {
            PlatformScene.Fresh();
            string info = SharedObject.gameInfo_c;
            try
            {
                // The record has five '@'-separated fields: uid, a role flag, the report version
                // and two timer values.
                SharedObject.gameInfo_c = "u9@1@" + SandyVer.reportVersion + "@t1@t2";
                GameSaveData.parser1();
                Assert.Equal("u9", GameSaveData.uid);
                Assert.True(SandyCore.haveRoled);
                Assert.Equal("t1", SandyCore.timerNum1);
                Assert.Equal("t2", SandyCore.timerNum2);

                // The first argument picks the slot: "2" replaces the second timer value (t2
                // becomes t9), while "3" matches no slot and changes nothing.
                GameSaveData.save3("2", "t9");
                GameSaveData.save3("3", "ignored");
                Assert.Equal("u9@1@" + SandyVer.reportVersion + "@t1@t9", GameSaveData.getText());

                // When the stored report version differs from SandyVer.reportVersion, parser1
                // replaces the whole record with empty fields, a 0 role flag and the current
                // version.
                SharedObject.gameInfo_c = "u9@1@old-version@t1@t2";   // another report version: cleared
                GameSaveData.parser1();
                Assert.Equal("@0@" + SandyVer.reportVersion + "@@", GameSaveData.getText());
                Assert.False(SandyCore.haveRoled);
            }
            finally
            {
                // gameInfo_c and the parsed record are process-wide, so both are restored even
                // when an assertion fails.
                SharedObject.gameInfo_c = info;
                GameSaveData.clear();
            }
        }

        [Fact]
        public void SharedObject_keeps_values_under_its_key_across_runs()
        {
            string dir = PlatformScene.Fresh();
            string key = SharedObject.sharedObjectKey;
            SharedObject.sharedObjectKey = "pc1_30";
            SharedObject.setValue("music", "0.5");
            // An empty domain is the same store as the two-argument setValue, so getValue("lang")
            // reads "tw" back.
            SharedObject.setValue("", "lang", "tw");
            SharedObject.setValue("other", "lang", "en");
            // Setting the paths again makes the host reload the prefs it saved to disk, so the
            // reads below show what persisted.
            Host.SetPaths(dir, dir, dir, dir);                 // a new run reads the saved prefs

            // The pref key is sharedObjectKey, then "_", then the name: "pc1_30" and "music" give
            // "pc1_30_music".
            Assert.Equal("0.5", PlayerPrefs.GetString("pc1_30_music"));
            // Despite its name, getValueReInt returns a float, and a value that is not a number
            // ("x") reads as 0.
            Assert.Equal(0.5f, SharedObject.getValueReInt("music"));
            Assert.Equal("tw", SharedObject.getValue("lang"));
            Assert.Equal("en", SharedObject.getValue("other", "lang"));
            SharedObject.setValue("bad", "x");
            Assert.Equal(0f, SharedObject.getValueReInt("bad"));
            SharedObject.remove("music");
            Assert.Equal("", SharedObject.getValue("music"));
            SharedObject.clear();
            // clear also removes values stored under another domain.
            Assert.Equal("", SharedObject.getValue("other", "lang"));
            SharedObject.sharedObjectKey = key;
        }

        [Fact]
        public void App_events_reach_listeners_by_sign_and_leave_by_domain()
        {
            PlatformScene.Fresh();
            var calls = new List<string>();
            SandyCore.game.addEventListener("bagChanged", e => calls.Add("bag-ui:" + e.data), "ui_bag_lua");
            SandyCore.game.addEventListener("bagChanged", e => calls.Add("bag:" + e.data), "bag");
            SandyCore.game.addEventListener("bagChanged", e => calls.Add("shop:" + e.data), "ui_shop");
            // The sign identifies a listener for an event: a second add with "bag" is dropped and
            // the first handler stays, so "again" is never recorded.
            SandyCore.game.addEventListener("bagChanged", e => calls.Add("again"), "bag");   // same sign: kept once

            SandyCore.game.sendAppEvent(new SandyEvent("bagChanged", 3));
            // Listeners are called in the order they were added.
            Assert.Equal(new[] { "bag-ui:3", "bag:3", "shop:3" }, calls);

            calls.Clear();
            // Removing domain "bag" also drops the "ui_bag_lua" listener but keeps "ui_shop", so a
            // sign can match a domain without being equal to it.
            SandyCore.game.removeAllAppEventByDomain("bag");
            SandyCore.game.sendAppEvent(new SandyEvent("bagChanged", 4));
            Assert.Equal(new[] { "shop:4" }, calls);
            // dispatchEvent reports false when nothing listens for the event.
            Assert.False(SandyCore.game.dispatchEvent("noListener"));
        }

        [Fact]
        public void Lua_listeners_get_an_index_to_read_the_event_back()
        {
            PlatformScene.Fresh();
            LuaScriptMgr.Instance.Init();
            LuaState lua = LuaScriptMgr.Instance.getLuaStateNew();
            // These stubs record each call in a Lua string, "id:index;" for events and "id;" for
            // removals, so the test can read back what C# passed to Lua.
            lua.DoString("LuaDataProxy = LuaDataProxy or {} proxyCalls = '' proxyRemoved = '' " +
                "LuaDataProxy.callFunc_event = LuaDataProxy.callFunc_event or function(id, index) proxyCalls = proxyCalls .. string.format('%d:%d;', id, index) end " +
                "LuaDataProxy.removeByIdFromCS = LuaDataProxy.removeByIdFromCS or function(id) proxyRemoved = proxyRemoved .. string.format('%d;', id) end");
            bool luaInit = SandyEngConfig.luaInit;
            // Calls into Lua are made only while luaInit is true, so it is switched on here and
            // restored in finally.
            SandyEngConfig.luaInit = true;
            try
            {
                var dis = new EventDispatcher();
                // An int in place of a C# handler marks a Lua listener; 7 is its id.
                dis.addEventListener("roleUp", 7, "ui_role_lua");
                var evt = new SandyEvent("roleUp", "lv12");
                Assert.True(dis.dispatchEvent(evt));

                string[] call = ((string)lua["proxyCalls"]).TrimEnd(';').Split(':');
                Assert.Equal("7", call[0]);
                // Lua receives only an index, and SandyEvent.getCurrEvent turns that index back
                // into the same event object that was dispatched.
                Assert.Same(evt, SandyEvent.getCurrEvent(int.Parse(call[1])));

                dis.removeAllLua();
                // removeAllLua tells Lua about each id it drops, then removes the listener from
                // the dispatcher.
                Assert.Equal("7;", lua["proxyRemoved"]);
                Assert.Equal(0, dis.getEventListenerTotal("roleUp"));
            }
            finally
            {
                SandyEngConfig.luaInit = luaInit;
            }
        }

        [Fact]
        public void Handlers_of_a_disposed_component_are_skipped()
        {
            PlatformScene.Fresh();
            var comp = new GameObject("c").AddComponent<Probe>();
            SandyCore.game.addEventListener("ping", comp.OnPing);
            // Marking the component disposed, with its listener still registered, is enough for
            // dispatch to skip it.
            comp.isDispose = true;
            SandyCore.game.sendAppEvent("ping");
            Assert.Equal(0, comp.pings);
        }

        public class Probe : SandyMonoBehaviour
        {
            public int pings;
            public void OnPing(SandyEvent e) { pings++; }
        }

        [Fact]
        public void WatchFun_logs_the_time_taken()
        {
            PlatformScene.Fresh();
            WatchFun.start();
            WatchFun.stop("parse pkg");
            // Only the prefix is checked, because the elapsed time that follows varies.
            Assert.Contains(Host.Log, l => l.StartsWith("WatchFun, parse pkg, ", StringComparison.Ordinal));
        }

        [Fact]
        public void GC_runs_when_its_countdown_from_Lua_ends_and_on_its_intervals()
        {
            PlatformScene.Fresh();
            LuaScriptMgr.Instance.Init();
            // runNow(0) first sets the counters to a known starting point.
            GC.runNow(0);                                       // counters from zero
            int total = GC.luagc_total;
            // The countdown is started from Lua, so the GC table is reachable from scripts. With 3
            // the collection happens on the third startCheck: the first two leave luagc_total as
            // it was.
            LuaScriptMgr.Instance.getLuaStateNew().DoString("GC.runNow(3)");
            GC.startCheck();
            GC.startCheck();
            Assert.Equal(total, GC.luagc_total);
            GC.startCheck();
            Assert.Equal(total + 1, GC.luagc_total);

            Host.Log.Clear();
            // A little over 23 seconds of frames at the target rate is enough for both interval
            // checks to log at least once.
            for (int i = 0; i <= SandyEngConfig.targetFrameRate * 23; i++)
            {
                GC.startCheck();
            }
            Assert.Contains("gc UnloadUnusedAssets", Host.Log);
            Assert.Contains("gc Collect", Host.Log);
        }

        [Fact]
        public void GC_waits_while_the_game_is_paused()
        {
            PlatformScene.Fresh();
            // A countdown of 2: no paused frame moves it, and after resuming it takes two checks
            // for the one collection.
            GC.runNow(2);
            SandyCore.game.pauseTime();
            try
            {
                int total = GC.luagc_total;
                for (int i = 0; i < 5; i++) GC.startCheck();
                Assert.Equal(total, GC.luagc_total);
                SandyCore.game.resumeTime();
                GC.startCheck();
                GC.startCheck();
                Assert.Equal(total + 1, GC.luagc_total);
            }
            finally
            {
                // Resuming again keeps a failed assertion from leaving the shared game paused for
                // the tests that follow.
                SandyCore.game.resumeTime();
            }
        }

        class Base { private int a; protected int b; }
        class Derived : Base { public int c; }
        class Outer { public class Inner { } }

        [Fact]
        public void TypeEx_lists_every_field_once_and_names_types()
        {
            PlatformScene.Fresh();
            var names = typeof(Derived).EnumerateAllFields().Select(f => f.Name).ToList();
            // Base-class fields come first, private ones included, and each name appears once.
            Assert.Equal(new[] { "a", "b", "c" }, names);
            // Generic arguments are written in parentheses after the arity name; nested types get
            // their outer class names joined with dots and no namespace.
            Assert.Equal("List`1(Int32)", typeof(List<int>).GetFormattedName());
            Assert.Equal("UtilityTests.Outer.Inner", typeof(Outer.Inner).GetFormattedName());
        }

        [Fact]
        public void PrintProfile_hands_the_caches_to_Lua()
        {
            PlatformScene.Fresh();
            LuaScriptMgr.Instance.Init();
            LuaState lua = LuaScriptMgr.Instance.getLuaStateNew();
            lua.DoString("SandyCStoLua = SandyCStoLua or {} LuaDataProxy = LuaDataProxy or {} SandyBehaviourManagerLua = SandyBehaviourManagerLua or {} profileShown = nil " +
                "SandyCStoLua.showProfiler = SandyCStoLua.showProfiler or function(s) profileShown = s end " +
                "LuaDataProxy.log = LuaDataProxy.log or function() return 'p1@p2' end " +
                "SandyBehaviourManagerLua.Log = SandyBehaviourManagerLua.Log or function() return 'b1' end");
            bool luaInit = SandyEngConfig.luaInit;
            SandyEngConfig.luaInit = true;
            try
            {
                PrintProfile.profile();
            }
            finally
            {
                SandyEngConfig.luaInit = luaInit;
            }
            string shown = lua["profileShown"] as string;
            Assert.NotNull(shown);
            string[] lines = shown.Split('\n');
            // The profile text starts with the C# cache line, then the '@'-separated log from
            // LuaDataProxy split into lines, and ends with the behaviour manager's log.
            Assert.StartsWith("SandyMonoBehCache:", lines[0]);
            Assert.Contains("p1", lines);
            Assert.Contains("p2", lines);
            Assert.Equal("b1", lines[lines.Length - 1]);
        }

        [Fact]
        public void DES_ciphers_socket_bytes_both_ways()
        {
            PlatformScene.Fresh();
            var des = new DES(new byte[] { 1, 2, 3 });
            // Encrypting zeros shows the byte stream the cipher derives from the key: from key
            // 1,2,3 it is 1,2,1,2,3 for five bytes.
            Assert.Equal(new byte[] { 1, 2, 1, 2, 3 }, des.encrypt(new byte[5]));
            byte[] text = System.Text.Encoding.UTF8.GetBytes("1004 熹妃 keep-alive");
            byte[] sealedBytes = des.encrypt(text);
            Assert.NotEqual(text, sealedBytes);
            // Decrypting the encrypted bytes gives the original UTF-8 back, Chinese characters
            // included.
            Assert.Equal(text, des.decrypt(sealedBytes));
        }

        [Fact]
        public void Curve_segments_read_their_xml_and_own_the_start_but_not_the_end()
        {
            PlatformScene.Fresh();
            var doc = new XmlDocument();
            doc.LoadXml("<seg start=\"0.5\" end=\"1.5\"><c type=\"1\" value=\"0,1\"/><c type=\"6\" value=\"40\"/></seg>");
            var xj = new XJData(2, 11);
            xj.ParseXml(doc.DocumentElement);
            // Each <c> child becomes one curve entry in document order; its type number selects
            // the CurveEnum value and its value text is kept as it is.
            Assert.Equal(new[] { CurveEnum.localPosY, CurveEnum.fov }, xj._curveDataList.Select(c => c.curveEnum));
            Assert.Equal("0,1", xj._curveDataList[0].curveData);
            // A segment covers its start time and stops before its end time, so consecutive
            // segments that share a boundary never both claim it.
            Assert.True(xj.checkInSegment(0.5f));
            Assert.False(xj.checkInSegment(1.5f));

            var model = new ModelData();
            model.setSegmentTime(1.5f, 3f);
            Assert.True(model.checkInSegment(1.5f));
            Assert.False(model.checkInSegment(3f));
        }

        [Fact]
        public void PatchesVO_reads_edits_and_writes_the_patch_list()
        {
            string dir = PlatformScene.Fresh();
            var vo = new PatchesVO();
            Assert.True(vo.parser("<Patches MaxVersion=\"3\"><Patch Name=\"base.pkg\" Size=\"120\" Crc=\"AB12\"/>" +
                "<Patch Name=\"gpa.patches.pkg\" Size=\"7\" Crc=\"CD34\"/></Patches>"));
            Assert.Equal(3, vo.MaxVersion);
            // A patch is keyed by the part of its name before the first dot: "gpa.patches.pkg"
            // becomes "gpa".
            Assert.Equal("AB12", vo.getCRC("base"));
            Assert.Equal(7, vo.getSize("gpa"));
            // An unknown name gives an empty CRC and a size of 0, not an exception.
            Assert.Equal(string.Empty, vo.getCRC("none"));
            Assert.Equal(0, vo.getSize("none"));

            vo.delNode("gpa");
            vo.createNode("p4.pkg", 9, "EF56");
            vo.MaxVersion = 4;
            string file = Path.Combine(dir, "Patches.xml");
            vo.createXML(file);

            var back = new PatchesVO();
            Assert.True(back.parser(File.ReadAllText(file)));
            Assert.Equal(4, back.MaxVersion);
            // Writing and parsing again keeps the new MaxVersion and the edits: gpa is gone, and
            // p4 is stored under the key "p4".
            Assert.Equal(new Dictionary<string, string> { { "base", "AB12" }, { "p4", "EF56" } }, back.getCRC_map());
        }

        [Fact]
        public void PatchesVO_refuses_broken_lists()
        {
            PlatformScene.Fresh();
            var vo = new PatchesVO();
            Assert.False(vo.parser("<Patches MaxVersion="));
            // A Patch that lacks Size or Crc makes the whole list fail, just as malformed XML
            // does.
            Assert.False(vo.parser("<Patches><Patch Name=\"a\"/></Patches>"));
            // A failed parse leaves the dictionary empty.
            Assert.Empty(vo.dict);
        }

        [Fact]
        public void BezierUtils_samples_the_curve_from_start_to_end()
        {
            PlatformScene.Fresh();
            Vector3 p0 = Vector3.zero, p1 = new Vector3(0, 4, 0), p2 = new Vector3(4, 4, 0), p3 = new Vector3(4, 0, 0);
            Vector3[] path = BezierUtils.GetBeizerList(p0, p1, p2, p3, 4);
            Assert.Equal(5, path.Length);
            Assert.Equal(p0, path[0]);
            Assert.Equal(p3, path[4]);
            // At t = 0.5 the cubic weights are 1/8, 3/8, 3/8 and 1/8, so x = 3/8·4 + 1/8·4 = 2 and
            // y = 3/8·4 + 3/8·4 = 3.
            Assert.Equal(new Vector3(2, 3, 0), path[2]);
        }

        public class LoginCommand : SandyCommand
        {
            /// <summary>
            /// processorSocketData finds the handler by name, "socketTo" followed by the
            /// notification name, so this method must keep that name and take the proxy type.
            /// </summary>
            public readonly List<SandySocketReceiveDataProxy> got = new List<SandySocketReceiveDataProxy>();
            public void socketTo1004(SandySocketReceiveDataProxy vo) { got.Add(vo); }
            public bool Process(Notification n) { return processorSocketData(n); }
        }

        [Fact]
        public void Socket_notifications_reach_the_command_method_of_their_name()
        {
            PlatformScene.Fresh();
            var cmd = new LoginCommand();
            cmd.registerCommand(cmd);
            var vo = new SandySocketReceiveDataProxy();
            var noti = new Notification("1004", vo);

            Assert.True(cmd.Process(noti));
            Assert.Same(vo, Assert.Single(cmd.got));
            // A notification with no matching socketTo method returns false and calls nothing.
            Assert.False(cmd.Process(new Notification("2001", vo)));
            // A missing type prints as "null", and the body appears through its own string form.
            Assert.Equal("Notification Name: 1004\nBody:" + vo + "\nType:null", noti.toString());
        }
    }
}
