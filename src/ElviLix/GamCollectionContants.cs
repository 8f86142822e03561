/*
 * Empty internal class; it declares no members or constants.
 */
using LuaInterface;


namespace ElviLix
{
    class GamCollectionContants
    {
    }
}
