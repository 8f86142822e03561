/*
 * Holds a reflected method with its target object and calls it with one argument. invokeMethod
 * returns null when the result isn't a SandySocketReceiveDataProxy.
 */
using System;
using System.Reflection;

public class MethodCls
{
    public string name;
    public Type type;
    public MethodInfo method;
    public Object obj;

    public MethodCls()
    {
        
    }

    public SandySocketReceiveDataProxy invokeMethod(ByteArray b)
    {
        return method.Invoke(obj, new object[] { b }) as SandySocketReceiveDataProxy;
    }

    public void invokeMethod2(SandySocketReceiveDataProxy b)
    {
        method.Invoke(obj, new object[] { b });
    }
}
