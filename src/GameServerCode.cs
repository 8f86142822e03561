/*
 * Parses two keep-alive replies from raw buffers. Each wraps its buffer in a receive proxy and,
 * unless the error code marks an error, reads a long.
 */
using UnityEngine;
/// <summary>
/// Game服务器返回的数据解析类。 
/// 这个类对象，从网络reveive回调在网络线程里面返回。
/// </summary>
public class GameServerCode:ServerCodeProxy 
{
	public GameServerCode()
	{
	
	}

	//keeyconnect协议回调解析。
	public SandySocketReceiveDataProxy keeyConnectMsg(ByteArray buf){
		SandySocketReceiveDataProxy cp = createSocketReceiveDataProxy(buf);
		//这里先判断是否是错误消息包
		if(checkIsError(cp.getErrorCode())){
			this.parserError(cp);
		}else{
			cp.addLongData();
			//添加返回字符串。
			cp.addMutableString();
		}
		return cp;
	}

	/// <summary>
	/// Same as keeyConnectMsg, except that no string is read after the long.
	/// </summary>
	public SandySocketReceiveDataProxy chat_keeyConnectMsg(ByteArray buf)
	{
		SandySocketReceiveDataProxy cp = createSocketReceiveDataProxy(buf);
		if( checkIsError(cp.getErrorCode()) )
		{
			this.parserError(cp);
		}
		else
		{
			cp.addLongData();
		}
		return cp;
	}
}
