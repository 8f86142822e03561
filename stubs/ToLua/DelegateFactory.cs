// Stand-in of ToLua's DelegateFactory: makes a C# delegate of any delegate type that calls a Lua function
// (with an optional self table as first argument). Built with expression trees instead of one generated
// factory per delegate type. A Lua error inside the call throws LuaException to the C# caller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace LuaInterface
{
    public static class DelegateFactory
    {
        /// <summary>
        /// Empty in this stub: ToLua's generated Init registers its per-type delegate factories,
        /// which this expression-tree version does without.
        /// </summary>
        public static void Init() { }

        /// <summary>What a Lua-backed delegate calls.</summary>
        public sealed class LuaDelegate
        {
            public readonly LuaFunction func;
            public readonly LuaTable self;
            readonly Type returnType;

            public LuaDelegate(LuaFunction func, LuaTable self, Type returnType)
            {
                this.func = func;
                this.self = self;
                this.returnType = returnType;
            }

            public object Invoke(object[] args)
            {
                func.BeginPCall();
                if (self != null) func.Push(self);
                func.PushArgs(args);
                func.PCall();
                object r = null;
                try
                {
                    if (returnType != typeof(void))
                    {
                        object v;
                        if (func.ResultCount > 0 && ToLua.TryGet(func.GetL(), -func.ResultCount, returnType, out v)) r = v;
                        if (r == null && returnType.IsValueType) r = Activator.CreateInstance(returnType);
                    }
                }
                finally { func.EndPCall(); }
                return r;
            }
        }

        static readonly MethodInfo invokeMethod = typeof(LuaDelegate).GetMethod("Invoke");

        public static Delegate CreateDelegate(Type t, LuaFunction func = null)
        {
            return CreateDelegate(t, func, null);
        }

        public static Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
        {
            // A null function gives null here, whereas ToLua's generated factories hand back a
            // delegate with an empty body.
            if (func == null) return null;
            MethodInfo inv = t.GetMethod("Invoke");
            ParameterInfo[] pis = inv.GetParameters();
            ParameterExpression[] ps = pis.Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var target = new LuaDelegate(func, self, inv.ReturnType);
            Expression args = Expression.NewArrayInit(typeof(object),
                ps.Select(p => (Expression)Expression.Convert(p.IsByRef ? (Expression)Expression.Default(p.Type.GetElementType()) : p, typeof(object))));
            Expression call = Expression.Call(Expression.Constant(target), invokeMethod, args);
            Expression body = inv.ReturnType == typeof(void) ? call : Expression.Convert(call, inv.ReturnType);
            Delegate d = Expression.Lambda(t, body, ps).Compile();
            targets.Add(d, target);
            return d;
        }

        static readonly ConditionalWeakTable<Delegate, LuaDelegate> targets = new ConditionalWeakTable<Delegate, LuaDelegate>();
    }
}
