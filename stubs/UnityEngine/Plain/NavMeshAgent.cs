// Stand-in of Unity's UnityEngine.AI namespace: SandyLuaIO and SandyLuaInit import it; nothing in it is
// called, so the agent holds no values.
namespace UnityEngine.AI
{
    public sealed class NavMeshAgent : Behaviour { }
}
