/*
 * Turns EventSystem callbacks on this object into public delegate fields that callers assign. Each
 * override calls its delegate, if one is set, with this object and the event data. Selection and
 * drag events share one delegate type whose int argument gives the phase. Get fetches or adds the
 * component, so handlers can be wired in one line.
 */
#pragma warning disable 1591
using UnityEngine;
using UnityEngine.EventSystems;

public class UIEventListener : EventTrigger
{

	public delegate void BaseEvtDelegate(GameObject go, BaseEventData strValue);
	public BaseEvtDelegate onSubmit;


	public delegate void PointerEvtDelegate(GameObject go, PointerEventData strValue);
	public PointerEvtDelegate onClick;
	public PointerEvtDelegate onMouseDown;
	public PointerEvtDelegate onMouseUp;

	public delegate void AxisEvtDelegate(GameObject go, AxisEventData strValue);
	public AxisEvtDelegate onMouseMove;

	/// <summary>
	/// onHover serves both pointer enter and exit, so handlers must read the event data to tell
	/// them apart.
	/// </summary>
	public PointerEvtDelegate onHover;


	public delegate void BaseEvtDelegateInt(GameObject go, BaseEventData strValue, int n);
	public BaseEvtDelegateInt onDragChanged;
	public BaseEvtDelegateInt onSelectChanged;
	public PointerEvtDelegate onScroll;

	public override void OnSubmit(BaseEventData eventData)
	{
		if (this.onSubmit != null)
		{
			this.onSubmit(this.gameObject, eventData);
		}
	}

	public override void OnPointerEnter(PointerEventData eventData)
	{
		if (this.onHover != null)
		{
			this.onHover(this.gameObject, eventData);
		}
	}

	/// <summary>
	/// OnMove is the EventSystem's axis navigation callback, so onMouseMove receives AxisEventData
	/// from keys or a gamepad, not pointer motion.
	/// </summary>
	public override void OnMove(AxisEventData eventData)
	{
		if (this.onMouseMove != null)
		{
			this.onMouseMove(this.gameObject, eventData);
		}

	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (this.onClick != null)
		{
			this.onClick(this.gameObject, eventData);
		}
	}


	public override void OnPointerDown(PointerEventData eventData)
	{
		if (this.onMouseDown != null)
		{
			this.onMouseDown(this.gameObject, eventData);
		}

	}

	public override void OnPointerUp(PointerEventData eventData)
	{
		if (this.onMouseUp != null)
		{
			this.onMouseUp(this.gameObject, eventData);
		}

	}

	public override void OnPointerExit(PointerEventData eventData)
	{
		if (this.onHover != null)
		{
			this.onHover(this.gameObject, eventData);
		}
	}


	/// <summary>
	/// Selection phase codes passed to onSelectChanged: 1 on select, 2 on each update while
	/// selected, 3 on deselect.
	/// </summary>
	public override void OnSelect(BaseEventData eventData)
	{
		if (this.onSelectChanged != null)
		{
			this.onSelectChanged(this.gameObject, eventData, 1);
		}
	}

	public override void OnUpdateSelected(BaseEventData eventData)
	{
		if (this.onSelectChanged != null)
		{
			this.onSelectChanged(this.gameObject, eventData, 2);
		}
	}

	public override void OnDeselect(BaseEventData eventData)
	{
		if (this.onSelectChanged != null)
		{
			this.onSelectChanged(this.gameObject, eventData, 3);
		}
	}


	/// <summary>
	/// Drag phase codes passed to onDragChanged: 1 at the start, 2 on each drag step, 3 at the end.
	/// </summary>
	public override void OnBeginDrag(PointerEventData eventData)
	{
		if (this.onDragChanged != null)
		{
			this.onDragChanged(this.gameObject, eventData, 1);
		}
	}

	public override void OnDrag(PointerEventData eventData)
	{
		if (this.onDragChanged != null)
		{
			this.onDragChanged(this.gameObject, eventData, 2);
		}
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		if (this.onDragChanged != null)
		{
			this.onDragChanged(this.gameObject, eventData, 3);
		}
	}

	public override void OnScroll(PointerEventData eventData)
	{
		if (this.onScroll != null)
		{
			this.onScroll(this.gameObject, eventData);
		}
	}

	/// <summary>
	/// Returns the existing listener, so repeated calls share one component and its delegates
	/// instead of adding duplicates.
	/// </summary>
	static public UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null)
		{
			listener = go.AddComponent<UIEventListener>();
		}
		return listener;
	}
}
