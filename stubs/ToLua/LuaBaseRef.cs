// Stand-in of ToLua's LuaBaseRef: a C# handle on a Lua value held by a registry reference. Dispose drops
// the reference; a handle only garbage-collected is dropped at the next
// LuaState.Collect (never from the finalizer thread).
using System;

namespace LuaInterface
{
    public abstract class LuaBaseRef : IDisposable
    {
        public string name = null;
        protected int reference = -1;
        protected LuaState luaState;
        public volatile bool beDisposed;

        protected LuaBaseRef(int reference, LuaState state)
        {
            this.reference = reference;
            this.luaState = state;
        }

        ~LuaBaseRef()
        {
            if (!beDisposed && luaState != null) luaState.DelayUnRef(reference);
        }

        public virtual void Dispose()
        {
            if (beDisposed) return;
            beDisposed = true;
            if (luaState != null && luaState.L != IntPtr.Zero) luaState.DelayUnRef(reference);
            GC.SuppressFinalize(this);
        }

        /// <summary>uLua-era name of Dispose.</summary>
        public void Release() { Dispose(); }
        public int GetReference() { return reference; }
        public bool IsAlive { get { return !beDisposed && luaState != null && luaState.L != IntPtr.Zero; } }

        public IntPtr GetL() { return luaState.L; }

        internal void PushRef(IntPtr L)
        {
            if (!IsAlive) { LuaDLL.lua_pushnil(L); return; }
            LuaDLL.lua_getref(L, reference);
        }

        protected IntPtr L { get { return luaState.L; } }

        public override string ToString() { return name ?? base.ToString(); }
    }
}
