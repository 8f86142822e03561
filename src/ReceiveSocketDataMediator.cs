/// <summary>
/// Handles every incoming socket message. It first forwards the message head to Lua and routes
/// client error codes to a Lua error handler. When flag1 is set, a keep-connect message that
/// carries item 3 also sets the server time and starts the time manager. Every message then reaches
/// processorSocketData.
/// </summary>
public class ReceiveSocketDataMediator : SandyCommand {
	
	public static bool flag1 = false;
	public ReceiveSocketDataMediator() {
	}
	
	/// <summary>
	/// handle data received from socket 
	/// </summary>
	public override void receiveDataFromSocketEvent(Notification noti, bool isMain)
	{
		SandySocketReceiveDataProxy vo = noti.getBody() as SandySocketReceiveDataProxy;
		int msg = vo.getMsgHead();
		SandyCallLuaTool.callLua ("WeakNetworkMsgManager.csReceiveMsg",msg,SceneEnum.scene0);
		if(vo.isErrorCode())//如果是客户端报错
		{
			SandyCallLuaTool.callLua("SocketErrorCommand.error",vo,SceneEnum.scene0);
		}
		//客户端和服务端校准时间
		if(flag1 && vo.getMsgHead() == ServerInterface.keeyConnectMsg && vo.getItemData(3) != null)//客户端和服务端时间校准
		{
			SandyTimeUtils.serverTime = (long)vo.getItemData(3);
			TimeManager.Instance().startServerTime();
		}
		processorSocketData(noti);
	}
}
