// Stand-in helper (no Unity counterpart): the asset requests here (Resources.LoadAsync, bundle loads)
// read their data when made, so they are complete from the start.
namespace UnityEngine
{
    internal static class AssetOps
    {
        internal static T Done<T>(T op) where T : AsyncOperation
        {
            op.SetDone();
            return op;
        }
    }
}
