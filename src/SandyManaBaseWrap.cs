/// <summary>
/// Exposes SandyManaBase to Lua: Register declares the class, with RalreLinMonoBehaviour as its Lua
/// base, and binds a no-argument New constructor plus tostring support.
/// </summary>
public class SandyManaBaseWrap
{
    public SandyManaBaseWrap()
    {
    }
    public static void Register(LuaInterface.LuaState L)
    {
        // BeginClass must come before the RegFunction calls, which attach to the open class until
        // EndClass closes it.
        L.BeginClass(typeof(SandyManaBase), typeof(RalreLinMonoBehaviour), null);
        L.RegFunction("New", _CreateSandyManaBase);
        L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
        L.EndClass();
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateSandyManaBase(System.IntPtr L)
    {
        try
        {
            int count = LuaInterface.LuaDLL.lua_gettop(L);

            // Only a call with no arguments constructs; for example New(x) raises a Lua error
            // instead.
            if (count == 0)
            {
                SandyManaBase obj = new SandyManaBase();
                LuaInterface.ToLua.PushObject(L, obj);
                // Returns the count of values pushed onto the Lua stack, here the one new object.
                return 1;
            }
            else
            {
                return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SandyManaBase.New");
            }
        }
        catch (System.Exception e)
        {
            return LuaInterface.LuaDLL.toluaL_exception(L, e);
        }
    }
}
