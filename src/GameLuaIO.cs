/*
 * Empty class whose constructor does nothing; it holds no state.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameLuaIO 
{
	public GameLuaIO( )
	{
	}
}
