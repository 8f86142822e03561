using UnityEngine;
/// <summary>
/// battle服务器返回的数据解析类。
/// 这个类对象，从网络reveive回调在网络线程里面返回。
/// </summary>
public class BattleServerCode:ServerCodeProxy 
{
	/// <summary>
	/// Empty constructor; all parsing behaviour comes from ServerCodeProxy.
	/// </summary>
	public BattleServerCode()
	{
	
	}

}
