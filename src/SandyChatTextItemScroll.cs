/*
 * Chat text item for SandyChatTextAreaScroll. It finds the nearest such area on itself or an
 * ancestor, copies its cell and line heights, and after setting a message triggers the area's
 * resetContent. Lua is then notified with vo_onParentRefreshHeight.
 */
using UnityEngine;
using LuaInterface;

public class SandyChatTextItemScroll : SandyChatTextItemBase
{
	private SandyChatTextAreaScroll m_parentTextArea;

	public SandyChatTextAreaScroll findParent(Transform t)
	{
		if(t == null)
		{
			return null;
		}
		
		SandyChatTextAreaScroll com = t.transform.GetComponent<SandyChatTextAreaScroll>();
		
		if(com != null)
		{
			return com;
		}
		
		return findParent(t.parent);
	}
	
	protected override void _setMsg(int n_voTableID, int n_dataID)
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
		
		if(m_parentItemRender == null)
		{
			m_parentItemRender = findItemRender (transform);
		}
		if(m_parentItemRender)
		{
			m_parentItemRender.alreadyRefreshHeight = true;
		}

		// 重置可视窗口的大小.
		resetParentContent ();

		// Called only after the parent area has laid its content out again.
		LuaScriptMgr.Instance.CallLuaFunction ("chatScrollManager.vo_onParentRefreshHeight", n_voTableID, n_dataID);


		// Cached ids are cleared only at the very end here, unlike the base version.
		vo_n_voTableID = -1;
		vo_n_dataID = -1;
	}

	public override void resetCellLineHeight ()
	{
		if(m_parentTextArea == null)
		{	
			m_parentTextArea = findParent(transform);
		}
		if(m_parentTextArea != null)
		{
			cellHeight = m_parentTextArea.cellHeight;
			lineHeight = m_parentTextArea.lineHeight;
		}
	}
	
	public override void resetParentContent ()
	{
		if(m_parentTextArea == null)
		{	
			m_parentTextArea = findParent(transform);
		}
		
		if(m_parentTextArea != null)
		{
			m_parentTextArea.resetContent();
		}
	}
}
