/*
 * Component that holds an array of Lua text assets and an array of path strings.
 */
using UnityEngine;
public class LuaAssets : MonoBehaviour
{
	public TextAsset[] luaBytes;
	public string[] luaPaths;
	public LuaAssets()
	{
	}
}
