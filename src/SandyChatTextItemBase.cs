/*
 * Base for chat text items. A message arrives as a Lua table id and data id, is turned into text
 * by chatScrollManager.vo_parser and measured, and its size is reported back to Lua. The owning
 * item render is then flagged for remeasuring and the parent layout is refreshed. Messages sent
 * before Start are cached and applied there.
 */
using UnityEngine;
using LuaInterface;

public class SandyChatTextItemBase : SandyTextImgItemBase
{
	public SandyItemRender m_parentItemRender;
	
	protected int vo_n_voTableID = -1;
	protected int vo_n_dataID = -1;

	public int offWidth = 190;

	public override void Start ()
	{
		base.Start ();
		
		resetCellLineHeight();
		
		resetMaxWidth ();

		if(haveCacheMsg ())
		{
			_setMsg(vo_n_voTableID, vo_n_dataID);
		}
	}
	
	public void resetMaxWidth ()
	{
		RectTransform rectTran = rectTransform;
		RectTransform parentRect = transform.parent.GetComponent<RectTransform> ();
		// For example, a 600-wide parent with offWidth 190 gives 410.
		maxWidth = (int)parentRect.rect.width - offWidth;
		rectTran.sizeDelta = new Vector2 (maxWidth, rectTran.sizeDelta.y);
	}

	public bool haveCacheMsg()
	{
		if(vo_n_voTableID != -1 && vo_n_dataID != -1)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Before Start the ids are only cached; -1 in either one marks no cached message.
	/// </summary>
	public void addMsg(int n_voTableID, int n_dataID)
	{
		if(started == false)
		{
			vo_n_voTableID = n_voTableID;
			vo_n_dataID = n_dataID;
			return;
		}

		_setMsg(n_voTableID, n_dataID);
	}

	protected virtual void _setMsg(int n_voTableID, int n_dataID)
	{
		gameObject.SetActive (true);

		vo_n_voTableID = n_voTableID;
		vo_n_dataID = n_dataID;

		// 解析规则, 获取 msg
		
		string msg = LuaScriptMgr.Instance.CallLuaFunction2 ("chatScrollManager.vo_parser", n_voTableID, n_dataID);
		
		setMsg (msg);
		
		float w = width;
		float h = height;
		
		LuaScriptMgr.Instance.CallLuaFunction ("chatScrollManager.vo_refreshPoint", n_voTableID, n_dataID, w, h);

		vo_n_voTableID = -1;
		vo_n_dataID = -1;
		
		if(m_parentItemRender == null)
		{
			m_parentItemRender = findItemRender (transform);
		}
		if(m_parentItemRender)
		{
			// The flag makes the area measure this render on its next layout.
			m_parentItemRender.alreadyRefreshHeight = true;
		}
		
		// 重置可视窗口的大小.
		resetParentContent ();
	}

	public virtual void resetCellLineHeight()
	{
	}
	
	public virtual void resetParentContent()
	{
	}
	
	public SandyItemRender findItemRender(Transform t)
	{
		if(t == null)
		{
			return null;
		}
		
		SandyItemRender com = t.transform.GetComponent<SandyItemRender>();
		
		if(com != null)
		{
			return com;
		}
		
		return findItemRender(t.parent);
	}
}
