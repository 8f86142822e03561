// Stand-in of ToLua's LuaState: one Lua 5.4 state (KeraLua) with ToLua's registration API (modules,
// classes, preloads), chunk running and the bridge for C# functions.
//
// How C# functions are called from Lua: each LuaCSFunction runs inside a managed trampoline that catches
// every exception; on error it returns (sentinel, message) instead of raising, and a small Lua wrapper
// around the C function sees the sentinel and calls error() - so no Lua error (longjmp) ever crosses a
// managed frame. Trampoline delegates are kept for the life of the state.
//
// Classes: a class table per registered type, in its module. The class table is the metatable of the
// instances (userdata holding an object index); methods live in it, properties in its ".get"/".set"
// tables, and ".base" links to the base class's table, so lookups fall back along base classes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        public IntPtr L;
        public ObjectTranslator translator;
        public static LuaState mainState;

        internal Lua lua;
        bool started;
        static readonly ConcurrentDictionary<IntPtr, LuaState> states = new ConcurrentDictionary<IntPtr, LuaState>();
        [ThreadStatic] static LuaState lastState;

        readonly List<KeraLua.LuaFunction> keepAlive = new List<KeraLua.LuaFunction>();
        readonly Dictionary<LuaCSFunction, int> functionRefs = new Dictionary<LuaCSFunction, int>();
        internal readonly ConcurrentQueue<int> unrefQueue = new ConcurrentQueue<int>();
        readonly List<string> searchPaths = new List<string>();

        // registration
        class Scope { public int reference; public string fullName; public Type type; }
        readonly List<Scope> scopes = new List<Scope>();
        readonly Dictionary<string, int> moduleRefs = new Dictionary<string, int>();
        readonly Dictionary<Type, int> typeToRef = new Dictionary<Type, int>();
        readonly List<Type> classOrder = new List<Type>();
        readonly Dictionary<Type, Type> declaredBase = new Dictionary<Type, Type>();
        readonly Dictionary<Type, Type> linkedBase = new Dictionary<Type, Type>();
        readonly Dictionary<Type, int> metaCache = new Dictionary<Type, int>();
        readonly Dictionary<Type, string> preloadTypes = new Dictionary<Type, string>();
        internal readonly Dictionary<Tuple<IntPtr, Type>, Delegate> delegates = new Dictionary<Tuple<IntPtr, Type>, Delegate>();

        const string Boot = @"
local rawget, rawset, rawequal, getmetatable, setmetatable, error, type, tostring =
      rawget, rawset, rawequal, getmetatable, setmetatable, error, type, tostring
local origRequire, preload, gmatch, traceback = require, package.preload, string.gmatch, debug.traceback
local G = _G
local B = {}
local SENT = setmetatable({}, {__name = 'tolua.error'})
B.sentinel = SENT
local function check(a, ...)
  if rawequal(a, SENT) then error((...), 2) end
  return a, ...
end
function B.wrap(f) return function(...) return check(f(...)) end end
local function lookup(cls, k, self)
  repeat
    local v = rawget(cls, k)
    if v ~= nil then return v end
    local g = rawget(cls, '.get')
    g = g and g[k]
    if g then return g(self) end
    cls = rawget(cls, '.base')
  until cls == nil
  return nil
end
local function findset(cls, k)
  repeat
    local s = rawget(cls, '.set')
    s = s and s[k]
    if s then return s end
    local g = rawget(cls, '.get')
    if g and g[k] then return false end
    cls = rawget(cls, '.base')
  until cls == nil
  return nil
end
local function inst_index(obj, k) return lookup(getmetatable(obj), k, obj) end
local function inst_newindex(obj, k, v)
  local s = findset(getmetatable(obj), k)
  if s then return s(obj, v) end
  if s == false then error('property ' .. tostring(k) .. ' is read-only', 2) end
  error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local static_mt = {}
static_mt.__index = function(t, k)
  local v = lookup(t, k, t)
  if v ~= nil then return v end
  if type(k) == 'string' then
    local name = rawget(t, '.name')
    if name then
      local full = (name == '') and k or (name .. '.' .. k)
      if preload[full] ~= nil then return origRequire(full) end
    end
  end
  return nil
end
static_mt.__newindex = function(t, k, v)
  local s = findset(t, k)
  if s then return s(t, v) end
  if s == false then error('property ' .. tostring(k) .. ' is read-only', 2) end
  rawset(t, k, v)
end
function B.table(parent, name, fullname, isclass)
  local t = rawget(parent, name)
  if type(t) ~= 'table' then t = {}; rawset(parent, name, t) end
  if rawget(t, '.get') == nil then rawset(t, '.get', {}); rawset(t, '.set', {}) end
  rawset(t, '.name', fullname)
  if isclass then
    rawset(t, '__index', inst_index); rawset(t, '__newindex', inst_newindex); rawset(t, '.udata', true)
  end
  if getmetatable(t) == nil then setmetatable(t, static_mt) end
  return t
end
function B.path(path)
  local t = G
  for part in gmatch(path, '[^%.]+') do
    local tt = type(t)
    if tt ~= 'table' and tt ~= 'userdata' then return nil end
    t = t[part]
    if t == nil then return nil end
  end
  return t
end
function B.setpath(path, v)
  local t, last = G, nil
  for part in gmatch(path, '[^%.]+') do
    if last ~= nil then
      local n = t[last]
      if n == nil then n = {}; t[last] = n end
      t = n
    end
    last = part
  end
  t[last] = v
end
function B.get(t, k) return t[k] end
function B.set(t, k, v) t[k] = v end
function B.traceback(msg) return traceback(tostring(msg), 2) end
B.ubox = setmetatable({}, {__mode = 'v'})
B.require = origRequire
B.hidden = {}
return B
";

        public LuaState()
        {
            lua = new Lua(true);
            lua.Encoding = Encoding.UTF8;
            L = lua.Handle;
            translator = new ObjectTranslator(this);
            states[L] = this;
            if (mainState == null) mainState = this;

            if (lua.LoadString(Boot, "=tolua") != LuaStatus.OK || lua.PCall(0, 1, 0) != LuaStatus.OK)
                throw new LuaException("tolua boot failed: " + lua.ToString(-1, false));
            foreach (string k in new[] { "sentinel", "wrap", "table", "path", "setpath", "get", "set", "traceback", "ubox", "require", "hidden" })
            {
                lua.GetField(-1, k);
                lua.SetField((int)LuaRegistry.Index, "tolua." + k);
            }
            lua.Pop(1);

            // builtin classes: every pushed object finds a metatable along its base types
            RegisterBuiltins();
        }

        public static LuaState Get(IntPtr ptr)
        {
            LuaState s = lastState;
            if (s != null && s.L == ptr) return s;
            if (!states.TryGetValue(ptr, out s))
            {
                Lua l = Lua.FromIntPtr(ptr);
                if (l == null || !states.TryGetValue(l.MainThread.Handle, out s)) return null;
            }
            lastState = s;
            return s;
        }

        // ---------------------------------------------------------------- life
        public void Start() { started = true; }

        public void Collect()
        {
            int r;
            while (unrefQueue.TryDequeue(out r)) lua.Unref(LuaRegistry.Index, r);
        }

        public int LuaGC(LuaGCOptions what, int data = 0) { return lua.GarbageCollector((LuaGC)(int)what, data); }

        public void Dispose()
        {
            if (lua == null) return;
            Lua l = lua;
            l.Close();             // runs the __gc of every userdata through the trampolines, still alive here
            states.TryRemove(L, out _);
            if (mainState == this) mainState = null;
            if (lastState == this) lastState = null;
            lua = null;
            L = IntPtr.Zero;
            lock (keepAlive) keepAlive.Clear();
            translator.Clear();
            GC.KeepAlive(l);
        }

        // ---------------------------------------------------------------- C# functions
        internal KeraLua.LuaFunction MakeTrampoline(LuaCSFunction fn)
        {
            KeraLua.LuaFunction t = (IntPtr l) =>
            {
                try { return fn(l); }
                catch (Exception e) { return RaiseError(l, e); }
            };
            lock (keepAlive) keepAlive.Add(t);
            return t;
        }

        /// <summary>Leaves (sentinel, message) as the results; the Lua wrapper raises the error.</summary>
        static int RaiseError(IntPtr L, Exception e)
        {
            try
            {
                string msg = e is LuaException ? e.Message : e.GetType().Name + ": " + e.Message;
                Lua l = Lua.FromIntPtr(L);
                l.SetTop(0);
                l.GetField(LuaRegistry.Index, "tolua.sentinel");
                l.PushString(msg ?? "error");
                return 2;
            }
            catch { return 0; }
        }

        /// <summary>Pushes fn as a Lua function (wrapped so that its errors become Lua errors).</summary>
        internal void PushCSFunction(IntPtr l, LuaCSFunction fn)
        {
            Lua s = LuaDLL.S(l);
            int r;
            lock (functionRefs)
            {
                if (functionRefs.TryGetValue(fn, out r)) { s.RawGetInteger(LuaRegistry.Index, r); return; }
            }
            s.GetField(LuaRegistry.Index, "tolua.wrap");
            s.PushCFunction(MakeTrampoline(fn));
            if (s.PCall(1, 1, 0) != LuaStatus.OK) throw new LuaException(s.ToString(-1, false));
            s.PushCopy(-1);
            r = s.Ref(LuaRegistry.Index);
            lock (functionRefs) functionRefs[fn] = r;
        }

        /// <summary>Calls registry helper "tolua.name" over the nargs values on top (protected).</summary>
        internal void CallHelper(string name, int nargs, int nresults)
        {
            lua.GetField(LuaRegistry.Index, "tolua." + name);
            lua.Insert(-(nargs + 1));
            if (lua.PCall(nargs, nresults, 0) != LuaStatus.OK)
            {
                string msg = lua.ToString(-1, false);
                lua.Pop(1);
                throw new LuaException(msg);
            }
        }

        // ---------------------------------------------------------------- modules and classes
        Scope Current { get { return scopes.Count > 0 ? scopes[scopes.Count - 1] : null; } }

        void PushScopeTable(Scope s) { lua.RawGetInteger(LuaRegistry.Index, s.reference); }

        int ModuleRef(string fullName, Action pushParent, string name)
        {
            int r;
            if (moduleRefs.TryGetValue(fullName, out r)) return r;
            pushParent();
            lua.PushString(name);
            lua.PushString(fullName);
            lua.PushBoolean(false);
            CallHelper("table", 4, 1);
            r = lua.Ref(LuaRegistry.Index);
            moduleRefs[fullName] = r;
            return r;
        }

        static string Join(string parent, string name) { return string.IsNullOrEmpty(parent) ? name : parent + "." + name; }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                int g;
                if (!moduleRefs.TryGetValue("", out g))
                {
                    lua.RawGetInteger(LuaRegistry.Index, (long)LuaRegistryIndex.Globals);
                    g = lua.Ref(LuaRegistry.Index);
                    moduleRefs[""] = g;
                }
                scopes.Add(new Scope { reference = g, fullName = "" });
                return;
            }
            Scope parent = Current;
            if (parent == null) { BeginModule(null); parent = Current; }
            string full = Join(parent.fullName, name);
            int r = ModuleRef(full, () => PushScopeTable(parent), name);
            scopes.Add(new Scope { reference = r, fullName = full });
        }

        public void EndModule() { if (scopes.Count > 0) scopes.RemoveAt(scopes.Count - 1); }

        static string TypeName(Type t)
        {
            string n = t.Name;
            int i = n.IndexOf('`');
            return i > 0 ? n.Substring(0, i) : n;
        }

        public int BeginClass(Type t, Type baseType, string name = null)
        {
            if (name == null) name = TypeName(t);
            Scope parent = Current;
            if (parent == null) { BeginModule(null); parent = Current; }
            string full = Join(parent.fullName, name);
            PushScopeTable(parent);
            lua.PushString(name);
            lua.PushString(full);
            lua.PushBoolean(true);
            CallHelper("table", 4, 1);
            SetDefault("__gc", ToLua.GCObject);
            SetDefault("__tostring", ToLua.op_ToString);
            SetDefault("__eq", ToLua.op_Equals);
            int r;
            if (typeToRef.TryGetValue(t, out r)) lua.Pop(1);
            else
            {
                r = lua.Ref(LuaRegistry.Index);
                typeToRef[t] = r;
                classOrder.Add(t);
            }
            if (t != typeof(object)) declaredBase[t] = baseType;
            scopes.Add(new Scope { reference = r, fullName = full, type = t });
            return r;
        }

        void SetDefault(string key, LuaCSFunction fn)
        {
            lua.PushString(key);
            lua.RawGet(-2);
            bool missing = lua.IsNil(-1);
            lua.Pop(1);
            if (!missing) return;
            lua.PushString(key);
            PushCSFunction(L, fn);
            lua.RawSet(-3);
        }

        public void EndClass()
        {
            EndModule();
            LinkBases();
        }

        /// <summary>Sets each class's ".base" to the class table of its nearest registered base type.</summary>
        void LinkBases()
        {
            metaCache.Clear();
            foreach (Type t in classOrder)
            {
                Type b;
                declaredBase.TryGetValue(t, out b);
                if (t == typeof(object)) continue;
                if (b == null) b = t.IsEnum ? typeof(Enum) : (t.BaseType ?? typeof(object));
                while (b != null && !typeToRef.ContainsKey(b)) b = b.BaseType ?? (b.IsInterface ? typeof(object) : null);
                if (b == null || b == t) b = typeof(object);
                Type cur;
                if (linkedBase.TryGetValue(t, out cur) && cur == b) continue;
                linkedBase[t] = b;
                lua.RawGetInteger(LuaRegistry.Index, typeToRef[t]);
                lua.PushString(".base");
                lua.RawGetInteger(LuaRegistry.Index, typeToRef[b]);
                lua.RawSet(-3);
                lua.Pop(1);
            }
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            Scope s = Current;
            if (s == null) return;
            PushScopeTable(s);
            lua.PushString(name);
            PushCSFunction(L, func);
            lua.RawSet(-3);
            lua.Pop(1);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            Scope s = Current;
            if (s == null) return;
            PushScopeTable(s);
            foreach (var pair in new[] { Tuple.Create(".get", get), Tuple.Create(".set", set) })
            {
                if (pair.Item2 == null) continue;
                lua.PushString(pair.Item1);
                lua.RawGet(-2);
                if (lua.Type(-1) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushString(pair.Item1);
                    lua.PushCopy(-2);
                    lua.RawSet(-4);
                }
                lua.PushString(name);
                PushCSFunction(L, pair.Item2);
                lua.RawSet(-3);
                lua.Pop(1);
            }
            lua.Pop(1);
        }

        /// <summary>Registry reference of the metatable for objects of type t (nearest registered base type).</summary>
        internal int GetMetaFor(Type t)
        {
            int r;
            if (metaCache.TryGetValue(t, out r)) return r;
            for (Type b = t; b != null; b = b.BaseType)
            {
                if (typeToRef.TryGetValue(b, out r)) break;
                string pre;
                if (preloadTypes.TryGetValue(b, out pre))
                {
                    preloadTypes.Remove(b);
                    int top = lua.GetTop();
                    try { lua.PushString(pre); CallHelper("require", 1, 0); }
                    catch (LuaException e) { Debugger.LogError(e.Message); }
                    lua.SetTop(top);
                    if (typeToRef.TryGetValue(b, out r)) break;
                }
            }
            if (r == 0)
            {
                if (t.IsArray) r = typeToRef[typeof(Array)];
                else if (t.IsEnum) r = typeToRef[typeof(Enum)];
                else r = typeToRef[typeof(object)];
            }
            metaCache[t] = r;
            return r;
        }

        void RegisterBuiltins()
        {
            scopes.Add(new Scope { reference = HiddenRef(), fullName = "System" });
            BeginClass(typeof(object), null, "Object");
            RegFunction("ToString", ToLua.ObjectToString);
            RegFunction("GetType", ToLua.ObjectGetType);
            RegFunction("Equals", ToLua.ObjectEquals);
            RegFunction("GetHashCode", ToLua.ObjectGetHashCode);
            EndClass();
            BeginClass(typeof(Array), typeof(object), "Array");
            RegFunction("__index", ToLua.ArrayIndex);
            RegFunction("__newindex", ToLua.ArrayNewIndex);
            RegFunction("__len", ToLua.ArrayLength);
            EndClass();
            BeginClass(typeof(Enum), typeof(object), "Enum");
            RegFunction("ToInt", ToLua.EnumToInt);
            EndClass();
            BeginClass(typeof(Delegate), typeof(object), "Delegate");
            RegFunction("__call", ToLua.DelegateCall);
            EndClass();
            BeginClass(typeof(Type), typeof(object), "Type");
            EndClass();
            scopes.Clear();
        }

        int HiddenRef()
        {
            lua.GetField(LuaRegistry.Index, "tolua.hidden");
            return lua.Ref(LuaRegistry.Index);
        }

        // ---------------------------------------------------------------- chunks
        public void AddSearchPath(string fullPath)
        {
            // An empty path returns silently and a relative path is added as given; ToLua's
            // AddSearchPath throws a LuaException for any path that is not rooted.
            if (string.IsNullOrEmpty(fullPath)) return;
            fullPath = fullPath.Replace('\\', '/');
            if (!fullPath.Contains("?")) fullPath = fullPath.TrimEnd('/') + "/?.lua";
            if (searchPaths.Contains(fullPath)) return;
            searchPaths.Add(fullPath);
            lua.GetGlobal("package");
            lua.GetField(-1, "path");
            string p = lua.ToString(-1, false);
            lua.Pop(1);
            lua.PushString(fullPath + ";" + p);
            lua.SetField(-2, "path");
            lua.Pop(1);
        }

        int PushTraceback()
        {
            lua.GetField(LuaRegistry.Index, "tolua.traceback");
            return lua.GetTop();
        }

        /// <summary>Runs the chunk in buffer with nresults results left on the stack above `top` (returned).</summary>
        int RunBuffer(byte[] buffer, string chunkName, int nresults)
        {
            int top = lua.GetTop();
            int errFunc = PushTraceback();
            if (lua.LoadBuffer(buffer, chunkName) != LuaStatus.OK || lua.PCall(0, nresults, errFunc) != LuaStatus.OK)
            {
                string err = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(err);
            }
            lua.Remove(errFunc);
            return top;
        }

        public void DoString(string chunk, string chunkName = "LuaState.cs")
        {
            int top = RunBuffer(Encoding.UTF8.GetBytes(chunk), "=" + chunkName, 0);
            lua.SetTop(top);
        }

        public T DoString<T>(string chunk, string chunkName = "LuaState.cs")
        {
            int top = RunBuffer(Encoding.UTF8.GetBytes(chunk), "=" + chunkName, 1);
            try { return StackTraits<T>.Check(L, top + 1); }
            finally { lua.SetTop(top); }
        }

        /// <summary>Calls the global `require` (whatever is installed there now) on fileName.</summary>
        public void Require(string fileName)
        {
            int top = lua.GetTop();
            int errFunc = PushTraceback();
            lua.GetGlobal("require");
            lua.PushString(fileName);
            if (lua.PCall(1, 0, errFunc) != LuaStatus.OK)
            {
                string err = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(err);
            }
            lua.SetTop(top);
        }

        public T Require<T>(string fileName)
        {
            int top = lua.GetTop();
            int errFunc = PushTraceback();
            lua.GetGlobal("require");
            lua.PushString(fileName);
            if (lua.PCall(1, 1, errFunc) != LuaStatus.OK)
            {
                string err = lua.ToString(-1, false);
                lua.SetTop(top);
                throw new LuaException(err);
            }
            try { return StackTraits<T>.Check(L, top + 2); }
            finally { lua.SetTop(top); }
        }

        // ---------------------------------------------------------------- lookups
        /// <summary>Pushes the value at a dotted path from the globals (nil when missing).</summary>
        void PushPath(string fullPath)
        {
            lua.PushString(fullPath);
            CallHelper("path", 1, 1);
        }

        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            Collect();
            int top = lua.GetTop();
            try
            {
                PushPath(name);
                if (lua.Type(-1) != LuaType.Function)
                {
                    if (beLogMiss) Debugger.Log("Lua function {0} not exists", name);
                    return null;
                }
                // Each lookup gives a new LuaFunction holding its own registry reference, while
                // ToLua's GetFunction keeps one per name and hands the same object back with its
                // reference count raised.
                return new LuaFunction(lua.Ref(LuaRegistry.Index), this) { name = name };
            }
            finally { lua.SetTop(top); }
        }

        public LuaFunction GetFunction(int reference) { return reference > 0 ? new LuaFunction(reference, this) : null; }

        public object this[string fullPath]
        {
            get
            {
                int top = lua.GetTop();
                try { PushPath(fullPath); return ToLua.ToVarObject(L, -1); }
                finally { lua.SetTop(top); }
            }
            set
            {
                int top = lua.GetTop();
                try
                {
                    lua.PushString(fullPath);
                    ToLua.Push(L, value);
                    CallHelper("setpath", 2, 0);
                }
                finally { lua.SetTop(top); }
            }
        }

        // ---------------------------------------------------------------- raw stack helpers (used from worker threads too)
        public int LuaGetTop() { return lua.GetTop(); }
        public void LuaSetTop(int top) { lua.SetTop(top); }
        public int LuaLoadBuffer(byte[] buffer, int size, string name) { return LuaDLL.luaL_loadbuffer(L, buffer, size, name); }
        public string LuaToString(int index) { return LuaDLL.lua_tostring(L, index); }
        public int ToLuaRef() { return lua.Ref(LuaRegistry.Index); }

        internal void DelayUnRef(int reference) { if (reference > 0) unrefQueue.Enqueue(reference); }
    }
}
