/*
 * Wraps the ScrollRect on the same object behind clamped normalized-position accessors,
 * content-size getters and zoom forwarding, and prefers a SandyScrollRect when one is present.
 * myAwake caches the components, registers this view as the pinch target and turns value changes
 * into onChangeEvent. The getters and setters call myAwake first, so callers need no setup order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SandyScrollView : SandyComponent
{
	public ScrollRect m_ScrollRect;
	public SandyScrollRect m_SandyScrollRect;
	
	// 放大系数
	public float zoomDeg
	{
		get
		{
			myAwake();
			if (m_SandyScrollRect != null)
			{
				return m_SandyScrollRect.zoomDeg;
			}
			// Without a SandyScrollRect there is no zoom factor to read, so 0 is returned.
			return 0f;
		}
		set
		{
			myAwake();
			if (m_SandyScrollRect != null)
			{
				m_SandyScrollRect.zoomDeg = value;
			}
		}
	}
	
	protected override void myAwake()
	{
		// Once _myAwake is set, later calls return before adding listeners again.
		if (_myAwake)
		{
			return;
		}
		base.myAwake();
		
		m_ScrollRect = transform.GetComponent<ScrollRect>();
		m_SandyScrollRect = transform.GetComponent<SandyScrollRect>();
		// Only one component gets the listener. A SandyScrollRect also receives this view as its
		// target, so its pinch handling reaches zoomAdd and zoomDel.
		if (m_SandyScrollRect != null)
		{
			m_SandyScrollRect.target = this;
			m_SandyScrollRect.onValueChanged.AddListener(delegate(Vector2 x)
			{
                onValueChange();
			});
		}
		else
		{
			m_ScrollRect.onValueChanged.AddListener(delegate(Vector2 x)
			{
                onValueChange();
			});
		}
	}
	
	public void onValueChange()
	{
        dispatchEvent(SandyEventEnum.onChangeEvent);
	}
	
	public float getContentWidth()
	{
		myAwake();
		RectTransform rectTransform = null;
		if (m_SandyScrollRect != null)
		{
			rectTransform = m_SandyScrollRect.content.GetComponent<RectTransform>();
		}
		else
		{
			rectTransform = m_ScrollRect.content.GetComponent<RectTransform>();
		}
		// Reads the content's rect, so the result is its layout size, not its scaled size.
		return rectTransform.rect.size.x;
	}
	
	public float getContentHeight()
	{
		myAwake();
		RectTransform rectTransform = null;
		if (m_SandyScrollRect != null)
		{
			rectTransform = m_SandyScrollRect.content.GetComponent<RectTransform>();
		}
		else
		{
			rectTransform = m_ScrollRect.content.GetComponent<RectTransform>();
		}
		return rectTransform.rect.size.y;
	}

	public void setScrollPosX(float x)
	{
		// Clamped to 0..1 before applying, so 1.2 lands at 1.
		if (x < 0f)
		{
			x = 0f;
		}
		if (x > 1f)
		{
			x = 1f;
		}
		myAwake();
		if (m_SandyScrollRect != null)
		{
			m_SandyScrollRect.horizontalNormalizedPosition = x;
		}
		else
		{
			m_ScrollRect.horizontalNormalizedPosition = x;
		}
	}
	
	public void setScrollPosY(float y)
	{
		if (y < 0f)
		{
			y = 0f;
		}
		if (y > 1f)
		{
			y = 1f;
		}
		myAwake();
		if (m_SandyScrollRect != null)
		{
			m_SandyScrollRect.verticalNormalizedPosition = y;
		}
		else
		{
			m_ScrollRect.verticalNormalizedPosition = y;
		}
	}
	
	public float getScrollPosX()
	{
		myAwake();
		if (m_SandyScrollRect != null)
		{
			return m_SandyScrollRect.horizontalNormalizedPosition;
		}
		return m_ScrollRect.horizontalNormalizedPosition;
	}
	
	public float getScrollPosY()
	{
		myAwake();
		if (m_SandyScrollRect != null)
		{
			return m_SandyScrollRect.verticalNormalizedPosition;
		}
		return m_ScrollRect.verticalNormalizedPosition;
	}
	
	public void zoomAdd(float zoomNum)
	{
		SandyEvent e = new SandyEvent(SandyEventEnum.zoomBigEvent);
		// The pinch spacing change in pixels travels as the event data; zoomDel receives a zero or
		// negative value.
		e.data = zoomNum;
		sendAppEvent(e);
	}
	
	public void zoomDel(float zoomNum)
	{
        SandyEvent e = new SandyEvent(SandyEventEnum.zoomSmallEvent);
		e.data = zoomNum;
		sendAppEvent(e);
	}
}
