/*
 * Declares an empty class with a parameterless constructor and no state.
 */
using UnityEngine;
using LuaInterface;
using System.Security;

namespace LuaInterface
{
	public class RegisterBase
	{
		public RegisterBase()
		{
		}
	}
}
