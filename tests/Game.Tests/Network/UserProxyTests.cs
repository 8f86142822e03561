/*
 * Checks that a CSUserProxy subclass, once bound to a Lua table by id, reads that table's fields,
 * writes them and calls its functions through the LuaDataProxy functions defined in LuaSide. It
 * also checks that disposing the proxy runs the table's releasePID and leaves the proxy unbound.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;
using Xunit;

namespace Game.Tests.Network
{
    /// <summary>
    /// A data object over a Lua table (CSUserProxy), as the game subclasses it: reads, writes
    /// and calls go to the Lua LuaDataProxy functions with the table's proxy id.
    /// </summary>
    public class UserProxyTests : IDisposable
    {
        // The game's side of the join: LuaDataProxy keeps its tables by proxy id.
        const string LuaSide = @"
            LuaDataProxy = { tabs = {} }
            function LuaDataProxy.getTableAttri(id, n) return LuaDataProxy.tabs[id][n] end
            function LuaDataProxy.setTableAttri(id, n, v) LuaDataProxy.tabs[id][n] = v end
            function LuaDataProxy.callTableFun(id, f, ...) local t = LuaDataProxy.tabs[id] t[f](t, ...) end
            function LuaDataProxy.callTableFunRet(id, f, ...) local t = LuaDataProxy.tabs[id] return t[f](t, ...) end
            LuaDataProxy.tabs[7] = {
              name = 'hero', level = 3, hp = 0.5,
              add = function(self, n) self.level = self.level + n end,
              title = function(self) return self.name .. ' ' .. self.level end,
              releasePID = function(self) released = true end,
            }";

        /// <summary>
        /// Each property or method maps to a field or function of the bound table by name. Level
        /// has no setter, so only the Lua add function changes it.
        /// </summary>
        class Hero : CSUserProxy
        {
            public string Name { get { return getstr("name"); } set { setstr("name", value); } }
            public int Level { get { return getInt("level"); } }
            public float Hp { get { return getFloat("hp"); } set { setfloat("hp", value); } }
            public void Add(int n) { callFun("add", n); }
            public string Title() { return callFunReStr("title"); }
        }

        /// <summary>
        /// Each test starts on a fresh scene and Lua state. RegisterFunc runs before LuaSide is
        /// loaded into the state that getLuaStateNew returns.
        /// </summary>
        public UserProxyTests()
        {
            NetScene.Fresh();
            GameState.ResetLua();
            SandyLuaInit.Instance.RegisterFunc();
            LuaScriptMgr.Instance.getLuaStateNew().DoString(LuaSide);
        }

        public void Dispose()
        {
            GameState.ResetLua();
            NetScene.End();
        }

        [Fact]
        public void ReadsWritesAndCallsThroughItsTable()
        {
            LuaState L = LuaScriptMgr.Instance.getLuaStateNew();
            Hero h = new Hero();
            // No table is bound before setUser, and the name reads as an empty string rather than
            // throwing.
            Assert.Equal("", h.Name);
            h.setUser(7);

            Assert.Equal("hero", h.Name);
            Assert.Equal(3, h.Level);
            Assert.Equal(0.5f, h.Hp);
            h.Name = "mage";
            h.Hp = 0.25f;
            // add(2) raises level from 3 to 5 inside Lua, so title builds "mage 5" from the
            // renamed field and the new level.
            h.Add(2);
            Assert.Equal("mage 5", h.Title());
            // Reading hp straight from the table shows that the setter wrote 0.25 through to Lua.
            Assert.Equal(0.25, L.DoString<double>("return LuaDataProxy.tabs[7].hp"));
            // disposeUser calls the table's releasePID, which sets the global released; afterwards
            // checkUser reports no bound table.
            h.disposeUser();
            Assert.True(L.DoString<bool>("return released"));
            Assert.False(h.checkUser());
        }
    }
}
