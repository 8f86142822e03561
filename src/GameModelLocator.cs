/*
 * Process-wide model locator that hands the base class its socket command and lists of server-code
 * objects. Each getter builds its object on first call and returns that same object afterwards.
 * The only exception is the event-command list, which is always empty.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

/// <summary>
/// 用于保存所有的model和数据,和一些缓存文件练习是单例
/// </summary>
public class GameModelLocator : SandyModelLocator
{
	private static GameModelLocator s_instance = null;
	private ReceiveSocketDataMediator m_ReceiveSocketDataMediator;
	
	private ArrayList serverCode;
	private ArrayList parserServerCode;

	public GameModelLocator()
	{
		
	}
	
	/// <summary>
	/// Lazily creates the single instance on first call; later calls return that same object.
	/// </summary>
	public static GameModelLocator Instance()
	{
		if(s_instance == null)
		{
			s_instance = new GameModelLocator();
		}
		return s_instance;
	}
	
	/// <summary>
	/// One mediator is created and reused, so every received socket notification goes through the
	/// same handler.
	/// </summary>
	public override SandyCommand getReceiveSocketDataCommand()
	{
		if (m_ReceiveSocketDataMediator == null)
			{
				m_ReceiveSocketDataMediator = new ReceiveSocketDataMediator();
			}
		return m_ReceiveSocketDataMediator;
	}

	/// <summary>
	/// The list holds exactly one ServerInterface entry.
	/// </summary>
	protected override ArrayList getServerCode()
	{
		if(serverCode == null)
		{
			serverCode = new ArrayList();
			serverCode.Add(new ServerInterface());
		}
		return serverCode;
	}
	
	protected override ArrayList getParserServerCode()
	{
		if(parserServerCode == null)
		{
			parserServerCode = new ArrayList();	
			parserServerCode.Add(new GameServerCode());
		}
		return parserServerCode;
	}
	
	/// <summary>
	/// A new empty list is returned on each call, so no event commands are registered.
	/// </summary>
	protected override ArrayList getEventCommands()
	{
		ArrayList dors = new ArrayList();
		return dors;
	}
}
