/*
 * Checks the Lua side of the game against a Lua state that is rebuilt for every test, in a
 * temporary directory that is deleted afterwards. Most tests follow one order: put sources into
 * SandyLuaInit's caches (source bytes through addLuaByte, or functions already compiled through
 * addLuaCacheNew), call RegisterFunc to install require, then run Main or a DoString and read the
 * globals back through the LuaState indexer. The C#-to-Lua tests reach Lua functions by dotted
 * name through SandyCallLuaTool and LuaScriptMgr. The Lua-to-C# tests drive the registered binding
 * classes from Lua scripts. The last tests compile chunks on worker threads and pump the answers
 * from RequestMessageQueue on the test thread, as a frame loop would.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lua
{
    /// <summary>
    /// The Lua state that LuaScriptMgr owns, the require that SandyLuaInit installs over
    /// the in-memory caches, C# calling Lua (SandyCallLuaTool, LuaScriptMgr) and Lua calling C#
    /// through the present binding classes, and chunks compiled on worker threads.
    /// </summary>
    public class LuaTests : IDisposable
    {
        /// <summary>
        /// Holds this instance's own directory. xUnit builds a new instance for each test, so each
        /// test gets a fresh one.
        /// </summary>
        readonly string root;

        public LuaTests()
        {
            // The "N" format gives 32 hex digits with no dashes, so two test instances never get
            // the same directory name.
            root = Path.Combine(Path.GetTempPath(), "lua-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            Host.Reset();
            // Points all four host paths inside root, so files written through them are removed
            // along with root in Dispose.
            Host.SetPaths(root + "/data", root + "/streaming", root + "/persistent", root + "/cache");
            // Runs after Host.Reset because the Lua and registry statics outlive Host.Reset and
            // must be cleared on their own.
            ResetLua();
        }

        public void Dispose()
        {
            // Disposes the Lua state before the directory is deleted.
            ResetLua();
            // Only an IOException is ignored here. A file that is still open leaves the directory
            // behind instead of failing a test that has already passed.
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// <summary>The program makes one Lua state and installs require once per run: each test starts from none.</summary>
        static void ResetLua()
        {
            GameState.ResetLua();
            // A fresh VersionListVO puts new_lua_loader back to its default, so a test that sets
            // the flag does not leak it into the next test.
            SandyCore.httpVersion = new VersionListVO();
            // Clears the patch paths that UpdateVerControl.parser records, so one test's packages
            // are not compiled in a later test.
            UpdateVerControl.lst_path.Clear();
        }

        /// <summary>
        /// Read again on every use, so after ResetLua it reaches whatever state
        /// LuaScriptMgr.Instance gives at that moment, not one that has been disposed.
        /// </summary>
        static LuaState State { get { return LuaScriptMgr.Instance.getLuaStateNew(); } }

        static byte[] Src(string s) { return Encoding.UTF8.GetBytes(s); }

        /// <summary>Compiles a chunk into the state the way the worker threads do (UnBytesThread.addLuaCacheNew).</summary>
        static LuaFunction Compile(LuaState L, string name, string src)
        {
            byte[] b = Src(src);
            // Saves the stack top so the helper leaves the stack exactly as it found it.
            int top = L.LuaGetTop();
            // A status of 0 from LuaLoadBuffer means the chunk compiled and now sits on top of the
            // stack.
            Assert.Equal(0, L.LuaLoadBuffer(b, b.Length, name));
            // Turns the chunk on top of the stack into a registry reference and wraps it in a
            // LuaFunction that the caches can hold.
            LuaFunction f = L.GetFunction(L.ToLuaRef());
            L.LuaSetTop(top);
            return f;
        }

        static bool Logged(string text)
        {
            // Matches on a substring of any logged line, so callers pass only the fixed part of a
            // message.
            return Host.Log.Exists(l => l.Contains(text));
        }

        // ------------------------------------------------------------------ require from the caches

        [Fact]
        public void RequireServesModulesFromLuacacheOnceAndKeepsTheirResult()
        {
            // bagRuns counts how many times the module body runs. A value of 1 after two requires
            // shows that the second require was served from what the first one kept.
            SandyLuaInit.addLuaByte("game.bag.lua", Src("bagRuns = (bagRuns or 0) + 1\nreturn {name = 'bag'}"));
            // Stored under the "sandy.toLua." prefix but required as 'game.util', so the lookup
            // also tries that prefix.
            SandyLuaInit.addLuaByte("sandy.toLua.game.util.lua", Src("return {twice = function(n) return n * 2 end}"));
            SandyLuaInit.addLuaByte("Main.lua", Src(@"
                local a = require('game/bag')
                local b = require('game.bag')
                sameBag = rawequal(a, b)
                bagName = a.name
                doubled = require('game.util').twice(21)"));

            SandyLuaInit.Instance.RegisterFunc();          // as Loading1.cacheZip
            Assert.True(SandyEngConfig.luaInit);
            // require("Main") finds the key "Main.lua", so the ".lua" suffix is added on lookup.
            State.Require("Main");                         // as GameMain.loadMainLua

            LuaState L = State;
            // Lua numbers come back to C# as double, hence 1.0 rather than 1.
            Assert.Equal(1.0, L["bagRuns"]);
            Assert.Equal(true, L["sameBag"]);
            Assert.Equal("bag", L["bagName"]);
            Assert.Equal(42.0, L["doubled"]);
            Assert.Empty(SandyLuaInit.luacache);           // each source is dropped once it ran
        }

        [Fact]
        public void NewLoaderRequireRunsTheCompiledChunksOfLuacacheNew()
        {
            // With this flag set, require reads the compiled functions in luacacheNew instead of
            // the source bytes in luacache.
            SandyCore.httpVersion.new_lua_loader = true;
            LuaState L = State;                            // compiled into before the state starts
            SandyLuaInit.addLuaCacheNew("game.bag.lua", Compile(L, "game.bag", "bagRuns = (bagRuns or 0) + 1\nreturn {name = 'bag'}"));
            SandyLuaInit.addLuaCacheNew("Main.lua", Compile(L, "Main", @"
                local a = require('game/bag')
                sameBag = rawequal(a, require('game.bag'))
                bagName = a.name
                return {started = true}"));

            SandyLuaInit.Instance.RegisterFunc();
            L.Require("Main");

            Assert.True(SandyEngConfig.luaInit);
            Assert.Equal(1.0, L["bagRuns"]);
            Assert.Equal(true, L["sameBag"]);
            Assert.Equal("bag", L["bagName"]);
            // Main is gone from luacacheNew by now (checked below), so this second require can
            // only return what the first run kept.
            Assert.Equal(true, L.DoString<bool>("return require('Main').started"));
            Assert.Empty(SandyLuaInit.luacacheNew);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RequireInsideACoroutineServesTheModuleToo(bool newLoader)
        {
            // The same test runs once for each loader, chosen by the flag.
            SandyCore.httpVersion.new_lua_loader = newLoader;
            string bag = "return {name = 'bag'}";
            if (newLoader) SandyLuaInit.addLuaCacheNew("game.bag.lua", Compile(State, "game.bag", bag));
            else SandyLuaInit.addLuaByte("game.bag.lua", Src(bag));
            SandyLuaInit.Instance.RegisterFunc();

            // Runs require inside a coroutine, so the lookup happens on a coroutine thread rather
            // than the main Lua thread.
            Assert.Equal("bag", State.DoString<string>(@"
                local co = coroutine.wrap(function() coroutine.yield(require('game.bag').name) end)
                return co()"));
            // A second require from the main thread gets the module the coroutine loaded.
            Assert.Equal("bag", State.DoString<string>("return require('game.bag').name"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void AModuleThatIsNotThereGivesTrue(bool newLoader)
        {
            SandyCore.httpVersion.new_lua_loader = newLoader;
            SandyLuaInit.Instance.RegisterFunc();

            // A missing module does not raise an error. require gives the boolean true, as
            // standard Lua does for a module that returns nothing.
            Assert.Equal("boolean true", State.DoString<string>("local m = require('game.nowhere') return type(m) .. ' ' .. tostring(m)"));
            // Only the old loader logs the missing module, so the expected result flips with the
            // flag.
            Assert.Equal(!newLoader, Logged("lua not find, game.nowhere"));
        }

        [Fact]
        public void AModuleThatFailsToCompileIsLoggedAndRequireGoesOn()
        {
            // "= =" is a syntax error, so the chunk cannot compile.
            SandyLuaInit.addLuaByte("game.broken.lua", Src("local x = = 1"));
            SandyLuaInit.Instance.RegisterFunc();

            // Only the absence of a table is checked, because the value given back for a failed
            // compile is not pinned down.
            Assert.NotEqual("table", State.DoString<string>("return type(require('game.broken'))"));
            Assert.True(Logged("not read lua, game.broken"));
        }

        [Fact]
        public void AnErrorRaisedByAModuleReachesTheRequirer()
        {
            SandyLuaInit.addLuaByte("game.bad.lua", Src("error('bad module')"));
            SandyLuaInit.Instance.RegisterFunc();

            // Inside Lua, pcall turns the module's error into a string that still holds the
            // message.
            string err = State.DoString<string>("local ok, e = pcall(require, 'game.bad') return ok and 'ok' or tostring(e)");
            Assert.Contains("bad module", err);
            // From C#, the same error comes out of Require as a LuaException.
            LuaException ex = Assert.Throws<LuaException>(() => State.Require("game.bad"));
            Assert.Contains("bad module", ex.Message);     // not marked loaded: the next require runs it again
        }

        // ------------------------------------------------------------------ C# calls Lua

        const string Proxy = @"
            events = {}
            LuaDataProxy = {
              isOpen = function(n, s) return n == 3 and s == 'bag' end,
              getName = function(n, s, m) return s .. n .. m end,
              count = function(a, b, c) return a + b + c end,
              callTableFunRet = function(n, s) return 5000000000 end,
              getTableAttri = function(n, s) return 2.5 end,
              onClick = function(id, name) clicked = id .. ':' .. name end,
              parse = function(buf) if buf ~= nil then return proxy end end,
              callFunc_event = function(id, index) events[#events + 1] = 'event ' .. id end,
              removeByIdFromCS = function(id) events[#events + 1] = 'removed ' .. id end,
            }";

        /// <summary>
        /// Every call gives its neutral value (false, empty string, 0, 0L, 0f or null), and callLua
        /// returns without effect, either when Lua is not running yet or when LuaDataProxy is not
        /// defined.
        /// </summary>
        static void AllNeutral()
        {
            Assert.False(SandyCallLuaTool.callLuaReBool("LuaDataProxy.isOpen", 3, "bag", "s"));
            Assert.Equal(string.Empty, SandyCallLuaTool.callLuaReStr("LuaDataProxy.getName", 7, "x", 9, "s"));
            Assert.Equal(0, SandyCallLuaTool.callLuaReInt("LuaDataProxy.count", 1, 2, 3, "s"));
            Assert.Equal(0L, SandyCallLuaTool.callLuaReLong("LuaDataProxy.callTableFunRet", 1, "a", "s"));
            Assert.Equal(0f, SandyCallLuaTool.callLuaReFloat("LuaDataProxy.getTableAttri", 1, "hp", "s"));
            // The proxy's parse returns the global proxy only for a non-nil buffer, and that
            // global does not exist yet, so the result is null.
            Assert.Null(SandyCallLuaTool.callLuaReObject("LuaDataProxy.parse", new ByteArray(0), "s", typeof(SandySocketReceiveDataProxy)));
            SandyCallLuaTool.callLua("LuaDataProxy.onClick", 4, "ok", "s");
        }

        [Fact]
        public void TypedCallsReachLuaFunctionsByDottedNameOnceLuaRuns()
        {
            // Main is only cached here; it runs when it is required after RegisterFunc.
            SandyLuaInit.addLuaByte("Main.lua", Src(Proxy));
            AllNeutral();                                   // before Lua runs: nothing is called

            SandyLuaInit.Instance.RegisterFunc();
            AllNeutral();                                   // running, but no such functions yet
            State.Require("Main");
            // The global proxy lets Lua's parse hand back a C# object; Assert.Same below shows the
            // same instance comes back, not a copy.
            SandySocketReceiveDataProxy proxy = new SandySocketReceiveDataProxy();
            State["proxy"] = proxy;

            Assert.True(SandyCallLuaTool.callLuaReBool("LuaDataProxy.isOpen", 3, "bag", "s"));
            // getName returns s .. n .. m, so the arguments 7, "x", 9 give "x" .. 7 .. 9 = "x79".
            Assert.Equal("x79", SandyCallLuaTool.callLuaReStr("LuaDataProxy.getName", 7, "x", 9, "s"));
            Assert.Equal(6, SandyCallLuaTool.callLuaReInt("LuaDataProxy.count", 1, 2, 3, "s"));
            // 5000000000 is larger than the int range, so this checks that the long path keeps the
            // full value.
            Assert.Equal(5000000000L, SandyCallLuaTool.callLuaReLong("LuaDataProxy.callTableFunRet", 1, "a", "s"));
            Assert.Equal(2.5f, SandyCallLuaTool.callLuaReFloat("LuaDataProxy.getTableAttri", 1, "hp", "s"));
            Assert.Same(proxy, SandyCallLuaTool.callLuaReObject("LuaDataProxy.parse", new ByteArray(0), "s", typeof(SandySocketReceiveDataProxy)));
            SandyCallLuaTool.callLua("LuaDataProxy.onClick", 4, "ok", "s");
            Assert.Equal("4:ok", State["clicked"]);

            // A missing function in an existing table gives the neutral 0 again.
            Assert.Equal(0, SandyCallLuaTool.callLuaReInt("LuaDataProxy.nothing", "s"));
            Assert.Equal(string.Empty, SandyCallLuaTool.callLuaReStr("NoTable.getName", "x", "s"));
            // Every call above, including the failed lookups, leaves the Lua stack empty.
            Assert.Equal(0, State.LuaGetTop());
        }

        [Fact]
        public void ALuaErrorInACalledFunctionReachesTheCallerAndLuaGoesOn()
        {
            SandyLuaInit.Instance.RegisterFunc();
            // click raises an error for a negative n and otherwise returns n + 1.
            State.DoString("Boom = {click = function(n) if n < 0 then error('negative ' .. n) end return n + 1 end}");

            // SandyCallLuaTool does not swallow Lua errors; the message reaches the C# caller
            // inside a LuaException.
            LuaException e = Assert.Throws<LuaException>(() => SandyCallLuaTool.callLuaReInt("Boom.click", -1, "s"));
            Assert.Contains("negative -1", e.Message);
            Assert.Equal(0, State.LuaGetTop());
            // The state still works after the error: 7 + 1 = 8.
            Assert.Equal(8, SandyCallLuaTool.callLuaReInt("Boom.click", 7, "s"));
        }

        [Fact]
        public void CallLuaFunctionPassesItsArgumentsAndGivesTheResults()
        {
            SandyLuaInit.Instance.RegisterFunc();
            State.DoString(@"chatScrollManager = {
                vo_refreshPoint = function(t, d, w, h) return t + d, w * h end,
                vo_parser = function(t, d) return 'line ' .. t .. '/' .. d end,
                itemLoadOK = function(t) loaded = t end }");
            LuaScriptMgr mgr = LuaScriptMgr.Instance;

            // CallLuaFunction gives every Lua result as a double: t + d = 1 + 2 = 3 and w * h = 3
            // * 4 = 12.
            object[] re = mgr.CallLuaFunction("chatScrollManager.vo_refreshPoint", 1, 2, 3f, 4f);
            Assert.Equal(new object[] { 3.0, 12.0 }, re);
            // CallLuaFunction2 gives the first result as a string.
            Assert.Equal("line 5/6", mgr.CallLuaFunction2("chatScrollManager.vo_parser", 5, 6));
            // A function that returns nothing gives an empty array from CallLuaFunction and an
            // empty string from CallLuaFunction2.
            Assert.Empty(mgr.CallLuaFunction("chatScrollManager.itemLoadOK", 9));
            Assert.Equal(9.0, State["loaded"]);
            Assert.Equal(string.Empty, mgr.CallLuaFunction2("chatScrollManager.itemLoadOK", 1));

            // For an undefined function, CallLuaFunction gives null while CallLuaFunction2 gives
            // an empty string.
            Assert.Null(mgr.CallLuaFunction("GameTrackManager.ReportLoginEvent"));
            Assert.Equal(string.Empty, mgr.CallLuaFunction2("GameTrackManager.ReportPayEvent", "a^b"));
        }

        [Fact]
        public void CallLuaFunctionLogsALuaErrorAndGivesNull()
        {
            SandyLuaInit.Instance.RegisterFunc();
            State.DoString("SandyCStoLua = {saveVideoEnd = function(r) error('no video ' .. r) end}");

            // Unlike SandyCallLuaTool, LuaScriptMgr catches the Lua error, logs the function name
            // and the message, and gives null.
            Assert.Null(LuaScriptMgr.Instance.CallLuaFunction("SandyCStoLua.saveVideoEnd", "x"));
            Assert.True(Logged("CallLuaFunction, SandyCStoLua.saveVideoEnd"));
            Assert.True(Logged("no video x"));
            Assert.Equal(0, State.LuaGetTop());
        }

        [Fact]
        public void DisposeByDomainLetsGoOfTheFunctionsHeldForThatDomainOnly()
        {
            // Asks for the function before RegisterFunc, when Lua has not started.
            Assert.Null(LuaScriptMgr.Instance.GetLuaFunction("bag.onOpen"));   // no Lua yet
            SandyLuaInit.Instance.RegisterFunc();
            State.DoString(@"bag = {onOpen = function() return 1 end}
                             bagX = {onOpen = function() return 2 end}");
            LuaScriptMgr mgr = LuaScriptMgr.Instance;

            LuaFunction bag = mgr.GetLuaFunction("bag.onOpen");
            LuaFunction bagX = mgr.GetLuaFunction("bagX.onOpen");
            // A second lookup of the same name gives the same LuaFunction, so the functions are
            // cached by name.
            Assert.Same(bag, mgr.GetLuaFunction("bag.onOpen"));
            Assert.Null(mgr.GetLuaFunction("bag.onClose"));

            mgr.disposeByDomain("bag");                    // as SandyGameCache.removeByPopup("bag")
            // Only bag.onOpen is released; bagX.onOpen survives even though "bagX" starts with
            // "bag", so the domain must match the whole part before the dot.
            Assert.False(bag.IsAlive);
            Assert.True(bagX.IsAlive);
            Assert.Equal(1, SandyCallLuaTool.callLuaReInt("bag.onOpen", "bag"));   // found again
        }

        /// <summary>
        /// NoInlining keeps r in this method's frame only, so after it returns the test holds just
        /// the WeakReference and the object can be collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static WeakReference DisposedBehaviour()
        {
            // The behaviour is created and disposed here and never stored, so only LuaScriptMgr
            // can keep it alive.
            RalreLinMonoBehaviour r = new RalreLinMonoBehaviour();
            r.Dispose();                                   // hands itself to LuaScriptMgr.collectObject
            return new WeakReference(r);
        }

        static void FullGC()
        {
            System.GC.Collect();
            // The second Collect frees objects that only became unreachable once their finalizers
            // ran.
            System.GC.WaitForPendingFinalizers();
            System.GC.Collect();
        }

        [Fact]
        public void LuaGCCollectsAndLetsGoOfObjectsDisposedLongEnoughAgo()
        {
            SandyLuaInit.Instance.RegisterFunc();
            // The table has no reference, so only its __gc handler can set collected, and only
            // when Lua collects it.
            State.DoString("setmetatable({}, {__gc = function() collected = true end})");
            WeakReference disposed = DisposedBehaviour();

            LuaScriptMgr.Instance.LuaGC();
            FullGC();
            Assert.Equal(true, State["collected"]);
            Assert.True(disposed.IsAlive);                 // kept for DelayDisposeObj.delayDisposeTime

            // Moves game time past delayDisposeTime so the next LuaGC treats the disposed object
            // as old enough to release.
            Host.Frame(DelayDisposeObj.delayDisposeTime + 1f);
            LuaScriptMgr.Instance.LuaGC();
            FullGC();
            Assert.False(disposed.IsAlive);
        }

        // ------------------------------------------------------------------ Lua calls C#

        static readonly string[] Bindings =
        {
            "ToolUtils", "SandyIO", "RalreLinMonoBehaviour", "SandySocketSendDataProxy", "RalreLinComponent",
            "SandyTweenBase", "SandyDOTweenMove", "SandyDOTweenQueue", "SandyDOTweenRotation", "SandyDOTweenScale",
            "SandyDOTweenShake", "SandyDOTweenText", "SandyDOTweenPath", "SandyDOTweenBezier2D", "CompGroup",
            "VersionListVO", "StringUtils", "UIAtlas", "UGUIstatistics", "ResLoadScene", "UGUIstatisticsItem2",
            "BundleGroupLoader", "DownloadFileProxy", "GC", "BundleGroupLoaderTask", "DisposeData",
            "SandyDOTweenBase", "SandyManaBase", "DG.Tweening.DOTweenAnimation", "UnityEngine.AnimatorControllerParameter",
        };

        /// <summary>
        /// Worked values for the checks below: 44 is the code of ',', so split gives 3 parts and
        /// parts[2] (zero-based) is "z", giving "3z". isOpen(66) is true and isOpen(67) is false
        /// because func_open lists 3, 66 and 75. getCDN(1) gives the part after '$' of the second
        /// entry. After reverse, fromPos holds the toPoss values 1 + 2 + 3 = 6.
        /// </summary>
        const string UsesBindings = @"
            local r = {}
            r.joined = StringUtils.appendString('a', 'b', 'c')
            local parts = StringUtils.split('x,y,z', 44)
            r.parts = parts.Length .. parts[2]
            r.b64 = ToolUtils.base64Encode('lua')

            SandyIO.writeFile('saved by lua', dir .. '/note.txt')
            r.readBack = SandyIO.readFile(dir .. '/note.txt')
            r.exists = SandyIO.exitFile(dir .. '/note.txt')

            local v = VersionListVO.New()
            v.func_open = '3,66,75'
            v.cdns = {'a$http://cdn-a', 'b$http://cdn-b'}
            r.open = tostring(v:isOpen(66)) .. tostring(v:isOpen(67))
            r.cdn = v:getCDN(1)
            vo = v

            GC.runNow(0)

            local t = SandyTweenBase.New(go, 0.5)
            t.toPoss = '1,2,3'
            t:play()
            r.running = t:isRunning()
            t:reverse()
            r.from = t.fromPos.x + t.fromPos.y + t.fromPos.z
            r.reversed = t.reverseBool
            r.tweenListeners = t:getEventListenerTotal('none')

            local p = SandySocketSendDataProxy.New()
            p:addMsgHead(1000)
            p:addShortData(7)
            p:addIntData(70000)
            p:addLongData(5000000000)
            p:addStringData('hi')
            packet = p:createSendByteArray()

            local m = RalreLinMonoBehaviour.New()
            m:addEventListener('ping', 7)
            r.listeners = m:getEventListenerTotal('ping')
            m:dispatchEvent('ping')
            m:Dispose()
            r.disposed = m.isDispose
            return r";

        [Fact]
        public void LuaUsesThePresentBindingClassesThatLuaScriptMgrRegisters()
        {
            // Main defines LuaDataProxy, whose callFunc_event and removeByIdFromCS log into
            // events; the listener with id 7 below relies on them.
            SandyLuaInit.addLuaByte("Main.lua", Src(Proxy));
            SandyLuaInit.addLuaByte("game.tools.lua", Src(UsesBindings));
            SandyLuaInit.Instance.RegisterFunc();
            LuaState L = State;
            L.Require("Main");
            // Each binding class must be present as a global table; the class name is the assert
            // message, so a failure names the class.
            foreach (string b in Bindings)
                Assert.True(L.DoString<bool>("return type(" + b + ") == 'table'"), b);

            string dir = Path.Combine(root, "lua-io");
            Directory.CreateDirectory(dir);
            GameObject go = new GameObject("tweened");
            // dir and go must be globals before the module is required, because the chunk reads
            // them while it runs.
            L["dir"] = dir;
            L["go"] = go;
            // The count is taken first, so the check below shows that GC.runNow(0) ran exactly
            // once.
            int gcRuns = GC.luagc_total;
            LuaTable r = L.DoString<LuaTable>("return require('game.tools')");

            Assert.Equal("abc", r["joined"]);
            Assert.Equal("3z", r["parts"]);
            // "bHVh" is the Base64 encoding of "lua".
            Assert.Equal("bHVh", r["b64"]);
            Assert.Equal("saved by lua", File.ReadAllText(Path.Combine(dir, "note.txt")));
            Assert.Equal("saved by lua", r["readBack"]);
            Assert.Equal(true, r["exists"]);
            Assert.Equal("truefalse", r["open"]);
            Assert.Equal("http://cdn-b", r["cdn"]);
            // The VersionListVO built in Lua comes back to C# as that same object, with the field
            // Lua set.
            Assert.Equal("3,66,75", ((VersionListVO)L["vo"]).func_open);
            Assert.Equal(gcRuns + 1, GC.luagc_total);
            Assert.Equal(true, r["running"]);
            Assert.Equal(6.0, r["from"]);
            Assert.Equal(true, r["reversed"]);
            Assert.Equal(0.0, r["tweenListeners"]);

            // The packet's bytes start with the message head as a short, followed by each field in
            // the order it was added.
            SocketLog packet = (SocketLog)L["packet"];
            Assert.Equal(1000, packet.head);
            ByteArray bytes = packet.bytes;
            Assert.Equal(1000, bytes.ReadShort());
            Assert.Equal(7, bytes.ReadShort());
            Assert.Equal(70000, bytes.ReadInt());
            Assert.Equal(5000000000L, bytes.ReadLong());
            Assert.Equal("hi", bytes.ReadUTF());

            Assert.Equal(1.0, r["listeners"]);
            Assert.Equal(true, r["disposed"]);
            // A listener with a numeric id dispatches through LuaDataProxy.callFunc_event, and
            // Dispose removes it through removeByIdFromCS, giving "event 7" and then "removed 7".
            Assert.Equal("event 7", L.DoString<string>("return events[1]"));
            Assert.Equal("removed 7", L.DoString<string>("return events[2]"));
        }

        [Fact]
        public void LuaFunctionsAreTheCallbacksOfTimersAndListeners()
        {
            // The timer only fires while a GameMain component exists.
            new GameObject("GameMain").AddComponent<GameMain>();   // runs the timers
            SandyLuaInit.Instance.RegisterFunc();
            LuaState L = State;
            // The total becomes 1 from the timer plus 10 from the first dispatch. The same
            // listener added twice still runs once, and the dispatch after removeEventListener
            // adds nothing, so heard ends at 11.
            L.DoString(@"
                heard = 0
                RalreLinMonoBehaviour.New():setTimeout(function() heard = heard + 1 end, 0.1, 'lua')
                local c = RalreLinComponent.New()
                local fn = function(evt) heard = heard + 10 end
                c:addEventListener('ping', fn)
                c:addEventListener('ping', fn)
                c:dispatchEvent('ping')
                c:removeEventListener('ping', fn)
                c:dispatchEvent('ping')");
            // Ten frames of 0.05 s make 0.5 s of game time, well past the timer's 0.1 s.
            Host.Run(10, 0.05f);
            Assert.Equal(11.0, L.DoString<double>("return heard"));
        }

        [Fact]
        public void AWrongArgumentGivesTheBindingsError()
        {
            SandyLuaInit.Instance.RegisterFunc();
            LuaState L = State;
            L["go"] = new GameObject("tweened");
            // Runs one call under pcall and gives the error text, or "no error" when the call
            // succeeds.
            Func<string, string> err = call => L.DoString<string>("local ok, e = pcall(function() " + call + " end) return ok and 'no error' or tostring(e)");

            Assert.Contains("bad argument #2 (number expected, got string)", err("StringUtils.split('x,y', ',')"));
            Assert.Contains("invalid arguments to ctor method: SandyTweenBase.New", err("SandyTweenBase.New(go)"));
            Assert.Contains("invalid arguments to ctor method: VersionListVO.New", err("VersionListVO.New(1)"));
            Assert.Contains("no overload for method takes '2' arguments", err("ToolUtils.base64Encode('a', 'b')"));
            // A self of the wrong type gives an error that names the expected class.
            Assert.Contains("RalreLinMonoBehaviour", err("RalreLinMonoBehaviour.getEventListenerTotal(SandySocketSendDataProxy.New(), 'x')"));
            // The failed calls leave nothing on the Lua stack.
            Assert.Equal(0, L.LuaGetTop());
        }

        // ------------------------------------------------------------------ chunks compiled off the main thread

        static byte[] LuaZip(string password, params string[] nameAndSource)
        {
            MemoryStream ms = new MemoryStream();
            using (ZipOutputStream zs = new ZipOutputStream(ms))
            {
                // Not owning ms means disposing the zip stream writes the end of the archive but
                // leaves ms open for ToArray.
                zs.IsStreamOwner = false;
                // A null password writes entries without encryption.
                zs.Password = password;
                // The arguments come in pairs, entry name first and its source second.
                for (int i = 0; i < nameAndSource.Length; i += 2)
                {
                    byte[] b = Src(nameAndSource[i + 1]);
                    ZipEntry e = new ZipEntry(nameAndSource[i]);
                    // The size is set before PutNextEntry so the entry header carries it.
                    e.Size = b.Length;
                    zs.PutNextEntry(e);
                    zs.Write(b, 0, b.Length);
                    zs.CloseEntry();
                }
            }
            return ms.ToArray();
        }

        /// <summary>
        /// Unzips as UnZipThread.unzipToCacheNew does, on a worker thread, and pumps the answer on
        /// this thread as SandyLoader does each frame. Gives what reached completeCall (or errorCall).
        /// </summary>
        static object UnzipOnWorker(byte[] zip, string password, List<string> log, out bool failed)
        {
            object done = null;
            bool error = false;
            // The queues get no owner. Their queueFun is replaced so that Update hands each item
            // to this thread.
            RequestMessageQueue complete = new RequestMessageQueue(null);
            complete.queueFun = (f, d) => done = d;
            RequestMessageQueue errors = new RequestMessageQueue(null);
            errors.queueFun = (f, d) => { done = d; error = true; };
            RequestMessageQueue logs = new RequestMessageQueue(null);
            logs.queueFun = (f, d) => log.Add((string)d);

            UnzipToCacheNew u = new UnzipToCacheNew();
            u.clientURL = "lua.zip";
            u.completeCall = complete;
            u.errorCall = errors;
            u.logCall = logs;
            u.luaState = LuaScriptMgr.Instance.getLuaStateNew();
            u.Password = password;
            u.streamBytes = zip;
            Thread th = new Thread(u.unzip);
            // A background thread cannot keep the test process alive if the unzip hangs.
            th.IsBackground = true;
            u.thread = th;
            th.Start();
            // Allows up to 20 s for the worker; only after it ends are the queues drained.
            Assert.True(th.Join(20000));
            while (complete.Count > 0) complete.Update();
            while (errors.Count > 0) errors.Update();
            while (logs.Count > 0) logs.Update();
            // Tells the caller whether the data came through errorCall or completeCall.
            failed = error;
            return done;
        }

        [Fact]
        public void UnzipToCacheNewCompilesOnAWorkerThreadAndRequireRunsTheChunks()
        {
            // The entry path "sandy/toLua/game/bag.lua" becomes the key "sandy.toLua.game.bag", as
            // checked below: slashes become dots and ".lua" is dropped.
            byte[] zip = LuaZip("zip-secret",
                "sandy/toLua/Main.lua", "local bag = require('game.bag') opened = bag.open(3)",
                "sandy/toLua/game/bag.lua", "return {open = function(n) return 'bag ' .. n end}");
            bool failed;
            object data = UnzipOnWorker(zip, "zip-secret", new List<string>(), out failed);

            Assert.False(failed);
            SandyCore.httpVersion.new_lua_loader = true;
            SandyLuaInit.luacacheNew = (Dictionary<string, LuaFunction>)data;     // as Loading1.onLoaderComplete4
            // One compiled function per zip entry.
            Assert.Equal(2, SandyLuaInit.luacacheNew.Count);
            Assert.Contains("sandy.toLua.game.bag", SandyLuaInit.luacacheNew.Keys);
            SandyLuaInit.Instance.RegisterFunc();
            State.Require("Main");

            // Main's require('game.bag') finds the prefixed key, and open(3) returns 'bag ' .. 3.
            Assert.Equal("bag 3", State["opened"]);
        }

        /// <summary>A patch package as UpdateVerControl reads it: a zip of game-relative paths.</summary>
        string Pkg(string name, params string[] pathAndContent)
        {
            string path = Path.Combine(root, name);
            // Package entries are written without a password.
            File.WriteAllBytes(path, LuaZip(null, pathAndContent));
            return path;
        }

        /// <summary>As Loading1.addLuaCacheNew and afterParserLua: UnBytesThread.run2, answered on the main thread.</summary>
        static void CompilePatchesOnWorker()
        {
            bool done = false;
            RequestMessageQueue after = new RequestMessageQueue(null);
            // Marks the end of the work when the worker's answer is pumped on this thread.
            after.queueFun = (f, d) => done = true;
            UnBytesThread th = new UnBytesThread();
            th.completeCall = after;
            // run2 starts the compile on the worker; RunUntil pumps the answer queue once per host
            // frame until it arrives.
            th.run2();
            Assert.True(Host.RunUntil(() => { after.Update(); return done; }));
            th.killThread();
        }

        [Fact]
        public void UnBytesThreadCompilesPatchedModulesOnAWorkerThreadOverTheZipOnes()
        {
            SandyCore.httpVersion.new_lua_loader = true;
            // These keys have no ".lua" suffix; the patched module must land on the same key to
            // take its place.
            SandyLuaInit.addLuaCacheNew("game.bag", Compile(State, "game.bag", "return {version = 1}"));
            SandyLuaInit.addLuaCacheNew("Main", Compile(State, "Main", "bagVersion = require('game.bag').version"));
            // Only the entry under lua/ is Lua; the text entry under res/ is in the package too.
            UpdateVerControl.parser(new FileInfo(Pkg("1.pkg",
                "lua/game/bag.lua", "return {version = 2}",
                "res/ui/bag.txt", "not lua")));

            CompilePatchesOnWorker();
            SandyLuaInit.Instance.RegisterFunc();
            State.Require("Main");

            // A version of 2 shows that the patched chunk replaced the one compiled earlier.
            Assert.Equal(2.0, State["bagVersion"]);
        }

        [Fact]
        public void AChunkThatFailsToCompileIsLeftOutAndLogged()
        {
            byte[] zip = LuaZip(null,
                "game/good.lua", "return 1",
                "game/broken.lua", "local = 2");
            List<string> log = new List<string>();
            bool failed;
            // The zip uses no password.
            Dictionary<string, LuaFunction> cache = (Dictionary<string, LuaFunction>)UnzipOnWorker(zip, null, log, out failed);

            // One chunk that will not compile does not fail the whole zip.
            Assert.False(failed);
            // Only the chunk that compiled gets a key; the broken one is missing from the cache.
            Assert.Equal(new List<string> { "game.good" }, new List<string>(cache.Keys));
            Assert.Contains(log, l => l.Contains("game.broken"));
        }

        [Fact]
        public void AZipThatCannotBeReadGoesToErrorCall()
        {
            // The zip is written with one password and read with another, so its entries cannot be
            // read.
            byte[] zip = LuaZip("zip-secret", "Main.lua", "return 1");
            bool failed;
            object data = UnzipOnWorker(zip, "other-secret", new List<string>(), out failed);

            Assert.True(failed);
            // On failure, the data given to errorCall is the exception itself.
            Assert.IsAssignableFrom<Exception>(data);
        }
    }
}
