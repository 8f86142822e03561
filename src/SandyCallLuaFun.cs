/// <summary>
/// Calls into the Lua behaviour manager for C# components that have no Lua class of their own.
/// </summary>
public class SandyCallLuaFun
{
    /// <summary>
    /// Asks Lua (SandyBehaviourManagerLua) to bind the Lua class named cls to a chat item renderer
    /// and give it its data id d; bindPop is the popup the item lives in (its domain) and index the
    /// item's slot.
    /// </summary>
    public static void registerChatItemRendererBehaviour(SandyItemRender item, string cls, int d, string bindPop, int index)
    {
        SandyCallLuaTool.callLua("SandyBehaviourManagerLua.registerChatItemRendererBehaviour", item, cls, d, bindPop, index, bindPop);
    }
}
