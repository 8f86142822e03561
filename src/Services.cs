/*
 * Holds one static URL string, initially empty, and an empty init.
 */
using UnityEngine;
using System.Security.Cryptography;
	/// <summary>
	/// 游戏专用的各种公共定义库
	/// </summary>
public class Services
{
	public static  string  clientUpdatePackURL = string.Empty;
	public static void init(){
		
		}
}
