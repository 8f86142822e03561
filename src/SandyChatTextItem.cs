/*
 * Chat text item that takes its cell and line heights from the nearest SandyChatTextArea on itself
 * or an ancestor, and asks that area to relayout after its message changes.
 */
using UnityEngine;

public class SandyChatTextItem : SandyChatTextItemBase
{
	private SandyChatTextArea m_parentTextArea;

	/// <summary>
	/// Walks up the parents, checking t itself first; returns null if none has the component.
	/// </summary>
	public SandyChatTextArea findParent(Transform t)
	{
		if(t == null)
		{
			return null;
		}
		
		SandyChatTextArea com = t.transform.GetComponent<SandyChatTextArea>();

		if(com != null)
		{
			return com;
		}
		
		return findParent(t.parent);
	}
	
	public override void resetCellLineHeight ()
	{
		if(m_parentTextArea == null)
		{	
			// Cached once found; if nothing is found, the search repeats on the next call.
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
