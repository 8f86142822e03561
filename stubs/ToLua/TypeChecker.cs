// Stand-in of ToLua's TypeChecker, StackTraits<T> and DelegateTraits<T>: overload selection by argument
// types, and typed stack access (both over ToLua.CheckType / ToLua.TryGet).
using System;

namespace LuaInterface
{
    public static class TypeChecker
    {
        public static bool CheckType<T>(IntPtr L, int pos) { return ToLua.CheckType(L, typeof(T), pos); }

        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
                if (!ToLua.CheckType(L, types[i], begin + i)) return false;
            return true;
        }

        public static bool CheckTypes<T1>(IntPtr L, int pos) { return CheckType<T1>(L, pos); }
        public static bool CheckTypes<T1, T2>(IntPtr L, int pos) { return CheckType<T1>(L, pos) && CheckType<T2>(L, pos + 1); }
        public static bool CheckTypes<T1, T2, T3>(IntPtr L, int pos) { return CheckTypes<T1, T2>(L, pos) && CheckType<T3>(L, pos + 2); }
        public static bool CheckTypes<T1, T2, T3, T4>(IntPtr L, int pos) { return CheckTypes<T1, T2, T3>(L, pos) && CheckType<T4>(L, pos + 3); }
        public static bool CheckTypes<T1, T2, T3, T4, T5>(IntPtr L, int pos) { return CheckTypes<T1, T2, T3, T4>(L, pos) && CheckType<T5>(L, pos + 4); }
        public static bool CheckTypes<T1, T2, T3, T4, T5, T6>(IntPtr L, int pos) { return CheckTypes<T1, T2, T3, T4, T5>(L, pos) && CheckType<T6>(L, pos + 5); }
        public static bool CheckTypes<T1, T2, T3, T4, T5, T6, T7>(IntPtr L, int pos) { return CheckTypes<T1, T2, T3, T4, T5, T6>(L, pos) && CheckType<T7>(L, pos + 6); }
        public static bool CheckTypes<T1, T2, T3, T4, T5, T6, T7, T8>(IntPtr L, int pos) { return CheckTypes<T1, T2, T3, T4, T5, T6, T7>(L, pos) && CheckType<T8>(L, pos + 7); }

        public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
        {
            if (t == typeof(object)) return true;
            for (int i = 0; i < count; i++)
                if (!ToLua.CheckType(L, t, begin + i)) return false;
            return true;
        }

        public static bool CheckParamsType<T>(IntPtr L, int begin, int count) { return CheckParamsType(L, typeof(T), begin, count); }

        public static bool IsValueType(Type t) { return t != null && t.IsValueType && !t.IsEnum; }
    }

    public static class StackTraits<T>
    {
        public static T Check(IntPtr L, int pos) { object o = ToLua.CheckObject(L, pos, typeof(T)); return o == null ? default(T) : (T)o; }
    }

    /// <summary>
    /// Empty in this stub. ToLua's DelegateTraits&lt;T&gt; holds the Init/Create pair that makes a
    /// delegate of T from a Lua function.
    /// </summary>
    public static class DelegateTraits<T>
    {
    }
}
