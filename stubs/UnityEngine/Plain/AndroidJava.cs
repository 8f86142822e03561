// Stand-in of Unity's JNI bridge (AndroidJavaObject, AndroidJavaClass): there is no Java here, so every
// call and field read of an object answers a plain AndroidJavaObject with nothing behind it (as the
// current activity, an application context or an instance would be), strings and numbers answer the
// default of their type (null, 0), every call without result does nothing, and nothing throws.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args) { }
        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(); }
        public void CallStatic(string methodName, params object[] args) { }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return Answer<ReturnType>(); }
        public FieldType GetStatic<FieldType>(string fieldName) { return Answer<FieldType>(); }
        public void Dispose() { }

        static T Answer<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("java.lang.Object") : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
