/*
 * Exercises the tolua bindings from both sides. NewState registers two wrap classes into nested
 * module tables. The tests run Lua chunks against those classes and read globals back in C#
 * through the LuaState indexer. Argument errors raised inside the wraps must surface as Lua errors
 * under pcall, or as LuaException when they reach C# directly. A hand-written LuaCSFunction on a
 * small Base/Derived pair shows that a subclass instance reaches a method registered only on its
 * base, and every test disposes its state in finally.
 */
using System;
using LuaInterface;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lua
{
    /// <summary>The present binding classes, registered in a Lua state the way LuaBinder lays them out.</summary>
    public class ToLuaTests
    {
        /// <summary>
        /// Each BeginModule opens a table inside the one currently open and each EndModule closes
        /// it, so the calls must balance. This order yields the Lua paths
        /// DG.Tweening.DOTweenAnimation and UnityEngine.AnimatorControllerParameter under the
        /// global table that BeginModule(null) opens.
        /// </summary>
        static LuaState NewState()
        {
            LuaState L = new LuaState();
            // Start runs before any module is opened, so the registrations below are made into a
            // started state.
            L.Start();
            L.BeginModule(null);
            L.BeginModule("DG");
            L.BeginModule("Tweening");
            DG_Tweening_DOTweenAnimationWrap.Register(L);
            L.EndModule();
            L.EndModule();
            L.BeginModule("UnityEngine");
            UnityEngine_AnimatorControllerParameterWrap.Register(L);
            L.EndModule();
            L.EndModule();
            return L;
        }

        [Fact]
        public void LuaCreatesReadsAndWritesThroughTheBindings()
        {
            Host.Reset();
            LuaState L = NewState();
            try
            {
                // fromCs starts with defaultInt 0, so reading 42 here after the Lua line adds 42
                // shows that the write reached this same C# instance.
                AnimatorControllerParameter fromCs = new AnimatorControllerParameter();
                DG.Tweening.DOTweenAnimation anim = new GameObject("anim").AddComponent<DG.Tweening.DOTweenAnimation>();
                L["param"] = fromCs;
                L["anim"] = anim;

                // The table {x = 1, y = 2, z = 3} assigned to endValueV3 must convert to a
                // Vector3, and reading the field back gives a value with x, y and z fields.
                L.DoString(@"
                    local P = UnityEngine.AnimatorControllerParameter
                    local p = P.New()
                    p.defaultFloat = 2.5
                    p.defaultInt = 7
                    p.defaultBool = true
                    made = p
                    summary = string.format('%s|%d|%s|%s', p.defaultFloat, p.defaultInt, tostring(p.defaultBool), tostring(p.type))
                    param.defaultInt = param.defaultInt + 42
                    same = p:Equals(p) and not P.Equals(p, param)

                    anim.duration = 1.5
                    anim.loops = 3
                    anim.endValueV3 = {x = 1, y = 2, z = 3}
                    anim.id = 'spin'
                    local v = anim.endValueV3
                    animText = string.format('%s|%d|%s|%s,%s,%s', anim.duration, anim.loops, anim.id, v.x, v.y, v.z)
                ");

                // A parameter whose type was never set reports Float through tostring, while the
                // float, int and bool written in Lua come back unchanged.
                Assert.Equal("2.5|7|true|Float", (string)L["summary"]);
                AnimatorControllerParameter made = (AnimatorControllerParameter)L["made"];
                Assert.Equal(2.5f, made.defaultFloat);
                Assert.Equal(7, made.defaultInt);
                Assert.True(made.defaultBool);
                Assert.Equal(42, fromCs.defaultInt);
                // same is true only if p equals itself and the freshly made p does not equal
                // param.
                Assert.Equal(true, L["same"]);

                Assert.Equal(1.5f, anim.duration);
                Assert.Equal(3, anim.loops);
                Assert.Equal(new Vector3(1, 2, 3), anim.endValueV3);
                Assert.Equal("spin", anim.id);
                // %s prints the vector components as 1.0, 2.0 and 3.0, while %d prints loops as 3.
                Assert.Equal("1.5|3|spin|1.0,2.0,3.0", (string)L["animText"]);
            }
            finally { L.Dispose(); }
        }

        [Fact]
        public void WrongArgumentsRaiseTheWrapsErrorAsALuaError()
        {
            Host.Reset();
            LuaState L = NewState();
            try
            {
                // Each pcall traps one kind of bad call: a constructor given an argument, a string
                // assigned to an int field, and a non-parameter as the first argument of Equals.
                L.DoString(@"
                    local P = UnityEngine.AnimatorControllerParameter
                    ok1, err1 = pcall(P.New, 5)
                    local p = P.New()
                    ok2, err2 = pcall(function() p.defaultInt = 'many' end)
                    ok3, err3 = pcall(function() return P.Equals('not a parameter', p) end)
                    after = p.defaultInt
                ");
                Assert.Equal(false, L["ok1"]);
                Assert.Equal("invalid arguments to ctor method: UnityEngine.AnimatorControllerParameter.New", (string)L["err1"]);
                Assert.Equal(false, L["ok2"]);
                Assert.Contains("number expected, got string", (string)L["err2"]);
                Assert.Equal(false, L["ok3"]);
                Assert.Contains("bad argument #1 (UnityEngine.AnimatorControllerParameter expected, got string)", (string)L["err3"]);
                // The rejected assignment left defaultInt at 0, and Lua numbers come back here as
                // double, hence 0.0.
                Assert.Equal(0.0, L["after"]);

                // Outside pcall the error reaches C# as LuaException; the state stays usable.
                LuaException e = Assert.Throws<LuaException>(() => L.DoString("UnityEngine.AnimatorControllerParameter.New(1, 2)"));
                Assert.Contains("invalid arguments to ctor method", e.Message);
                // The plain expression still evaluates after the exception, so the failed call
                // left the state usable.
                Assert.Equal(3.0, L.DoString<double>("return 1 + 2"));
            }
            finally { L.Dispose(); }
        }

        /// <summary>
        /// Only Base declares Twice and Derived adds nothing, so a call through a Derived can
        /// succeed only through the Base registration.
        /// </summary>
        class Base { public int Twice(int x) { return 2 * x; } }
        class Derived : Base { }

        /// <summary>
        /// The attribute marks the method as a native callback for AOT platforms such as IL2CPP.
        /// Any C# exception is turned into a Lua error by toluaL_exception instead of crossing the
        /// native boundary.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int Twice(IntPtr L)
        {
            try
            {
                // There are two arguments: the receiver at index 1 and x at index 2, and
                // CheckObject<Base> also accepts a Derived. The int cast truncates, so 21.7 would
                // double as 21. Returning 1 tells Lua that one result was pushed.
                ToLua.CheckArgsCount(L, 2);
                Base obj = (Base)ToLua.CheckObject<Base>(L, 1);
                LuaDLL.lua_pushinteger(L, obj.Twice((int)LuaDLL.luaL_checknumber(L, 2)));
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
        }

        [Fact]
        public void SubclassInstancesReachTheBaseClassMethods()
        {
            LuaState L = new LuaState();
            try
            {
                L.BeginModule(null);
                L.BeginClass(typeof(Derived), typeof(Base));   // registered before its base, as binders may
                L.EndClass();
                L.BeginClass(typeof(Base), typeof(object));
                L.RegFunction("Twice", Twice);
                L.EndClass();
                L.EndModule();
                Derived d = new Derived();
                L["d"] = d;
                L["d2"] = d;
                // d:Twice(21) finds Twice through Base, although Derived was registered first, and
                // returns 42.
                Assert.Equal(42.0, L.DoString<double>("return d:Twice(21)"));
                // rawequal holds only if pushing the same Derived twice gives the same Lua value.
                // Base.Twice(d, 1) calls the method as a plain function with d as its receiver.
                Assert.True(L.DoString<bool>("return rawequal(d, d2) and Base.Twice(d, 1) == 2"));
            }
            finally { L.Dispose(); }
        }
    }
}
