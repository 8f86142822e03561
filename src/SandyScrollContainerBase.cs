/*
 * Wraps a Unity ScrollRect to lay item renderers out on a grid of itemWidth × itemHeight cells,
 * fill them from a data provider over several frames, keep the scroll position across data resets,
 * rate-limit scroll and query events, and optionally snap to pages after a drag. A data reset goes
 * through _later_setDataProviderLua, which saves the position, reuses existing children and queues
 * the remaining data IDs. Update then creates a few queued renderers each frame and, once the
 * queue is empty, calls _later_setDataProviderLua_End, which runs onSetLuaData to resize, restore
 * the position and recount pages. Derived classes choose the axis by overriding isVertical or
 * isHorizontal, since both return false here. myAwake must run before scrollRect is used, so the
 * public accessors call it first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class SandyScrollContainerBase : SandyContainerComponent, IBeginDragHandler, IEndDragHandler
{
	/// <summary>
	/// Cleared in myAwake and set only at the end of onSetLuaData, so it marks that data has been
	/// applied at least once.
	/// </summary>
	protected bool bCanSendQueryEvent;
	protected GameObject childContent;

	/// <summary>
	/// Viewport size is counted in cells; itemWidth and itemHeight give the cell size used for all
	/// layout maths.
	/// </summary>
	public int viewportRow = 1;
	public int viewportCol = 1;
	public int itemWidth = 1;
	public int itemHeight = 1;

	protected SandyScrollRectLoop scrollRectLoop;
	protected int lastStartLine;
	protected int lastEndLine;

	protected float oldScrollPos = -1f;
	/// <summary>
	/// Zero means no query has been sent yet; otherwise it holds the real time of the last
	/// boxQueryNewDataEvent.
	/// </summary>
	protected float queryTime;

	protected float scrollTime;

	/// <summary>
	/// Minimum number of seconds between onScrollEvent dispatches; zero or less turns those events
	/// off.
	/// </summary>
	public float _scrollEvtTime = -1f;

	public float scrollEvtTime
	{
		get
		{
			return _scrollEvtTime;
		}
		set
		{
			// Initialises the component first, so the value can be set from script before Awake
			// has run.
			myAwake();
			_scrollEvtTime = value;
		}
	}

	protected int viewWidth;
	protected int viewHeight;

	/// <summary>
	/// Once _myAwake is set, later calls return early, which keeps the onValueChanged listener from
	/// being added more than once. Content sizing, child anchoring and page values are computed
	/// only after initView and base.myAwake.
	/// </summary>
	protected override void myAwake()
	{
		if (_myAwake)
		{
			return;
		}
		if (isDispose)
		{
			return;
		}
		if (this.transform == null)
		{
			return;
		}

		childContent = getGridContent().gameObject;
		bCanSendQueryEvent = false;

		scrollRect = GetComponent<ScrollRect>();
		scrollRectLoop = GetComponent<SandyScrollRectLoop>();

		scrollRect.onValueChanged.AddListener((x)=>
	    {
				_onScroll();
		});

		initView();
		base.myAwake();

			setContentBackSize();
			initChildRect();
			ListPageValueInit();
	}

	/// <summary>
	/// Example: itemWidth 100 and viewportCol 4 give viewWidth 400.
	/// </summary>
	protected virtual void initView()
	{
		viewWidth = itemWidth * viewportCol;
		viewHeight = itemHeight * viewportRow;
	}

	public int getViewWidth()
	{
		return viewWidth;
	}

	public int getViewHeight()
	{
		return viewHeight;
	}

	protected virtual void setContentBackSize()
	{
	}

	/// <summary>
	/// A top-left anchor and pivot make setItemPos coordinates (x = col·width, y = −row·height)
	/// measure from the content's top-left corner.
	/// </summary>
	protected virtual void initChildRect()
	{
		for (int i = 0; i < _activeChildren.Count; i++)
		{
			SandyItemRender item = _activeChildren[i];
			RectTransform rtrans = item.rectTransform;
			rtrans.anchorMin = new Vector2(0f, 1f);
			rtrans.anchorMax = new Vector2(0f, 1f);
			rtrans.pivot = new Vector2(0f, 1f);
			rtrans.sizeDelta = new Vector2(itemWidth, itemHeight);
		}
	}

	/// <summary>
	/// The position must be saved before the content is zeroed, because onScroll(false) then
	/// records the zeroed position into m_lastScrolPos.
	/// </summary>
	protected override void onBeforeSetLuaData()
	{
		saveLastScrollPos();

		scrollRect.content.anchoredPosition = new Vector2(0, 0);

		onScroll(false);
	}


	/// <summary>
	/// Content and children are resized before recoverLastScrollPos, because it clamps against the
	/// new content size. initPageMoveVar sets pageNum to 0, so with paging on the page count is
	/// always recomputed. Example: 10 items and viewportCol 4 give 7 pages, one for each start
	/// position where a full viewport fits.
	/// </summary>
	protected override void onSetLuaData()
	{
		setContentBackSize();
		initChildRect();

		scrollRect.content.anchoredPosition = new Vector2(0, 0);

		recoverLastScrollPos();

		initPageMoveVar();
		if (this.enablePageMove && pageNum == 0)
		{
			if (this.isHorizontal())
			{
				pageNum = dataProvider.Count - viewportCol + 1;
			}
			if (this.isVertical())
			{
				pageNum = dataProvider.Count - viewportRow + 1;
			}
		}

		base.onSetLuaData();
		onScroll(false);

		bCanSendQueryEvent = true;
	}


	protected int m_frontSkipPos = 0;
	/// <summary>
	/// Converts an item count into a one-shot offset used by the next recoverLastScrollPos.
	/// Example: num 2 and itemHeight 80 give 160.
	/// </summary>
	public void setFrontPosSkipNum(int num)
	{
		if (this.isVertical())
		{
			m_frontSkipPos = num * itemHeight;
		}
		else if (isHorizontal())
		{
			m_frontSkipPos = num * itemWidth;
		}
	}

	/// <summary>
	/// Updated by onScroll only while both normalized positions lie within [0,1].
	/// </summary>
	private float m_lastScrolPosX  = 0;
	private float m_lastScrolPosY = 0;


	/* SS 保存上一次的滚动位置 是为了泪条的事件响应后 调用onScroll 不影响到自身的值 */
	private float m_saveScrollPosX = 0;
	private float m_saveScrollPosY = 0;
	public void saveLastScrollPos()
	{
		m_saveScrollPosX = m_lastScrolPosX;
		m_saveScrollPosY = m_lastScrolPosY;
	}
	

	/// <summary>
	/// Horizontally, anchored x goes negative as content scrolls right, so lastX is the distance
	/// scrolled. The saved value is kept only while it is still below the scroll range; otherwise
	/// the axis resets to 0. Example: content height 1000 and view 400 give endY 600, so a saved
	/// 300 stays (plus the skip) while a saved 700 becomes 0. If the content fits the view, the
	/// axis stays 0.
	/// </summary>
	public void recoverLastScrollPos()
	{
		float x = 0;
		float y = 0;

		float view_width = getViewWidth();
		float content_width = scrollRect.content.rect.size.x;
		float lastX = -m_saveScrollPosX;
		float endX = content_width - view_width;
		if (endX > 0)
		{
			if (endX > lastX)
			{
				x = m_saveScrollPosX;
				if (isHorizontal())
				{
					x -= m_frontSkipPos;
				}
			}
			else
			{
				x = 0;
			}	
		}

		float view_height = getViewHeight();
		float content_height = scrollRect.content.rect.size.y;
		float lastY = m_saveScrollPosY;
		float endY = content_height - view_height;

		if (endY > 0)
		{
			if (endY > lastY)
			{
				y = m_saveScrollPosY;
				if (isVertical())
				{
					y += m_frontSkipPos;
				}
			}
			else
			{
				y = 0;
			}
			
		}

		Vector2 vot = new Vector2(x, y);

		scrollRect.content.anchoredPosition = vot;

		// After moving the content, the loop component is told the new start position and a scroll
		// event at the current mouse position is passed to ScrollRect.OnScroll by hand.
		if (scrollRectLoop != null)
		{
			scrollRectLoop.setContentStartPosition(vot);

			//SS 存在的一个bug 有一个滚动的偏移值在里边 所以需要手动调用一次

			var evt = new PointerEventData(EventSystem.current);
			evt.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			scrollRect.OnScroll(evt);
		}

		// The skip offset is consumed by one restore.
		m_frontSkipPos = 0;

		onScroll(false);
	}

	protected override GameObject getActiveContent()
	{
		return childContent;
	}

	public override GameObject getChildContent()
	{
		return childContent;
	}

	public override ScrollRect getScrollRectComponent()
	{
		return this.scrollRect;
	}

	/// <summary>
	/// Scroll changes are ignored while renderers are still being created across frames. When
	/// SandyCore.s_bFreshmanHelp is set, the content is pinned at the origin after every change.
	/// </summary>
	private void _onScroll()
	{
		if (m_bCreateIteming)
		{
			return;
		}

		onScroll(true);
		if (SandyCore.s_bFreshmanHelp)
		{
			scrollRect.content.anchoredPosition = new Vector2(0, 0);
		}
	}

	public float get_lastScrolPosX()
	{
		return m_lastScrolPosX;
	}

	public float get_lastScrolPosY()
	{
		return m_lastScrolPosY;
	}

	public void set_saveScrollPosX(float posX)
	{
		m_saveScrollPosX = posX;
	}
	public void set_saveScrollPosY(float posY)
	{
		m_saveScrollPosY = posY;
	}


	/// <summary>
	/// Positions are recorded only when both normalized positions lie within [0,1], so overscroll
	/// does not overwrite the last in-range value. Any exception is swallowed. The listener passes
	/// true and internal refreshes pass false.
	/// </summary>
	protected virtual void onScroll(bool bNeedSendQueryEvent = false)
	{
		try
		{
			if (scrollRect.horizontalNormalizedPosition < 0 || scrollRect.horizontalNormalizedPosition > 1)
			{
				return;
			}
			if (scrollRect.verticalNormalizedPosition < 0 || scrollRect.verticalNormalizedPosition > 1)
			{
				return;
			}
			m_lastScrolPosX = scrollRect.content.anchoredPosition.x;
			m_lastScrolPosY = scrollRect.content.anchoredPosition.y;
		}
		catch (Exception)
		{
		}
	}

	public float getContentWidth()
	{
		myAwake();
		RectTransform rt = getScrollRectTran();
		return rt.rect.size.x;
	}

	public float getContentHeight()
	{
		myAwake();
		RectTransform rt = getScrollRectTran();
		return rt.rect.size.y;
	}

	/// <summary>
	/// Input is clamped to [0,1] first; for example, 1.3 becomes 1.
	/// </summary>
	public void setScrollPosX(float x)
	{
		if (x < 0)
		{
			x = 0;
		}
		if (x > 1)
		{
			x = 1;
		}

		myAwake();
		scrollRect.horizontalNormalizedPosition = x;
	}

	public void setScrollPosY(float y)
	{
		if (y < 0)
		{
			y = 0;
		}
		if (y > 1)
		{
			y = 1;
		}

		myAwake();
		scrollRect.verticalNormalizedPosition = y;
	}

	public float getScrollPosX()
	{
		myAwake();
		return scrollRect.horizontalNormalizedPosition;
	}

	public float getScrollPosY()
	{
		myAwake();
		return scrollRect.verticalNormalizedPosition;
	}

	/// <summary>
	/// Example: row 2, col 1, itemWidth 100 and itemHeight 80 give (100, −160). Hidden items get
	/// only the cached position, which show can restore later.
	/// </summary>
	public virtual void setItemPos(SandyItemRender item, int row, int col)
	{
		if (item == null)
		{
			return;
		}
		Vector3 vot;
		vot = new Vector3();

		vot.y = -row * itemHeight;
		vot.x = col * itemWidth;

		//显示状态才设置位置
		if (item.isShow())
		{
			item.transform.localPosition = vot;
		}
		item.setCachePos(vot);

		item.row = row;
		item.col = col;
	}

	/// <summary>
	/// The first call sends at once; after that, at most one event is sent every 2 seconds of real
	/// time. Calls inside that window are dropped, not deferred.
	/// </summary>
	protected void sendQueryDataEvent(bool bBottom = true)
	{
		float time = SandyTimeUtils.getRealTime();
		if (queryTime == 0)
		{
			queryTime = time;
		}
		else if ((time - queryTime) > 2)
		{
			queryTime = time;
		}
		else
		{
			return;
		}

		SandyEvent evt = new SandyEvent(SandyEventEnum.boxQueryNewDataEvent, null, null);
		if (bBottom == true)
		{
			evt.data = 0; //向下查询
		}
		else
		{
			evt.data = 1; //向上查询
		}
		dispatchEvent(evt);
	}

	/// <summary>
	/// Same throttling as sendQueryDataEvent, but the interval is _scrollEvtTime, and the method is
	/// disabled when that value is zero or less.
	/// </summary>
	protected void sendOnScrollEvent(bool bBottom = true)
	{
		if (_scrollEvtTime <= 0)
		{
			return;
		}
		float time = SandyTimeUtils.getRealTime();
		if (scrollTime == 0)
		{
			scrollTime = time;
		}
		else if ((time - scrollTime) > _scrollEvtTime)
		{
			scrollTime = time;
		}
		else
		{
			return;
		}

		SandyEvent evt = new SandyEvent(SandyEventEnum.onScrollEvent, null, null);
		if (bBottom == true)
		{
			evt.data = 0; //向下查询
		}
		else
		{
			evt.data = 1; //向上查询
		}
		dispatchEvent(evt);
	}

	public int _pageNum = 0;
	public int pageNum
	{
		get
		{
			return this._pageNum;
		}
		// Setting the value initialises the component and rebuilds the page snap positions.
		set
		{
			this.myAwake();
			this._pageNum = value;

			ListPageValueInit();
		}
	}
	public bool _enablePageMove = false;
	public bool enablePageMove
	{
		get
		{
			return this._enablePageMove;
		}
		set
		{
			this._enablePageMove = value;
		}
	}

	bool isDrag = false;
	bool isReadySendItemSelectEvt = false;
	List<float> listPageValue = null;
	float targetPos = 0;
	int targetIndex = 0;
	/// <summary>
	/// 0 means idle or dragging, 1 means released and waiting for inertia to settle, and 2 means
	/// easing toward targetPos.
	/// </summary>
	int targetLocationType = 0;

	protected override void onBeginDrag(BaseEventData arg0)
	{
		this._onBeginDrag(arg0 as PointerEventData);
	}

	protected override void onEndDrag(BaseEventData arg0)
	{
		_onEndDrag(arg0 as PointerEventData);
	}

	protected override void onMoveDrag(BaseEventData arg0)
	{
		_onDrag(arg0 as PointerEventData);
	}

	/// <summary>
	/// Drag input is forwarded to the ScrollRect by hand, and the page state is updated after it.
	/// </summary>
	public void _onBeginDrag(PointerEventData arg)
	{
		this.clearSensitivity();
		ScrollRect scroll = this.getScrollRectComponent();
		scroll.OnBeginDrag(arg);

		pageBeginDrag();
	}
	public void _onEndDrag(PointerEventData arg)
	{
		this.clearSensitivity();
		ScrollRect scroll = this.getScrollRectComponent();
		scroll.OnEndDrag(arg);

		pageEndDrag();
	}
	public void _onDrag(PointerEventData arg)
	{
		this.checkSensitivity();
		ScrollRect scroll = this.getScrollRectComponent();
		scroll.OnDrag(arg);
	}
	/// <summary>
	/// Assigning pageNum goes through the setter, which also clears listPageValue.
	/// </summary>
	private void initPageMoveVar()
	{
		isDrag = false;
		isReadySendItemSelectEvt = false;
		listPageValue = null;
		targetPos = 0;
		targetIndex = 0;
		pageNum = 0;
		targetLocationType = 0;
	}
	public void setTargetPos(float _targetPos)
	{
		this.targetPos = _targetPos;
	}
	/// <summary>
	/// Builds the normalized position of each page. Example: horizontal with pageNum 5 gives 0,
	/// .25, .5, .75, 1. Vertical is reversed (1, .75, …) because normalized 1 is the top. The
	/// pageNum ≤ 1 guard keeps pageCount from being 0 in the division.
	/// </summary>
	private void ListPageValueInit()
	{
		listPageValue = null;
		if (!enablePageMove)
		{
			return;
		}
		if (pageNum <= 1)
		{
			return;
		}
		if (scrollRect == null)
		{
			return;
		}

		if (isHorizontal())
		{
			listPageValue = new List<float>();
			listPageValue.Add(0);
			int pageCount = pageNum - 1;
			for (float i = 1; i <= pageCount; i++)
			{
				float t = i / pageCount;
				listPageValue.Add(t);
			}
		}
		else if (isVertical())
		{
			listPageValue = new List<float>();
			listPageValue.Add(1);
			int pageCount = pageNum - 1;
			for (float i = 1; i <= pageCount; i++)
			{
				float t = 1 - (i / pageCount);
				listPageValue.Add(t);
			}
		}
	}

	float lastLocation = 0;
	/// <summary>
	/// smooting scales the per-frame lerp; distanceEnd is how close to targetPos counts as arrived.
	/// </summary>
	public float smooting = 10f;
	public float distanceEnd = 0.05f;
	float keepScrollTime = 0;
	/// <summary>
	/// While renderers are being created, base.Update and paging are skipped and only the queue is
	/// drained. The per-frame count is scroll_update_n minus getDeltaTimeFrame, with a minimum of
	/// 1. Example: 5 − 2 creates 3 renderers this frame. An empty queue finishes creation.
	/// </summary>
	public override void Update()
	{
		if (isDispose)
		{
			return;
		}
		if (this == null)
		{
			return;
		}
		if (this.gameObject == null)
		{
			return;
		}
		if (m_bCreateIteming)
		{
			if (createItemRendererGO == null)
			{
				return;
			}

			if (m_laterDataIDs.Count == 0)
			{
				_later_setDataProviderLua_End();
				return;
			}

			int count = SandyLuaIO.scroll_update_n;
			count -= SandyTimeUtils.getDeltaTimeFrame();
			if (count <= 0)
			{
				count = 1;
			}
			for (int _x = 0; _x < count; _x++)
			{
				if (m_laterDataIDs.Count == 0)
				{
					_later_setDataProviderLua_End();
					return;
				}
				int dataID = m_laterDataIDs[0];
				m_laterDataIDs.RemoveAt(0);

				createItemRender(dataID);
			}

			return;
		}
		
		base.Update();

		if (!enablePageMove)
		{
			return;
		}
		if (pageNum <= 1)
		{
			return;
		}
		if (scrollRect == null)
		{
			return;
		}

		// In state 1, a lastLocation of 0 means no sample yet (pageEndDrag resets it). The nearest
		// page is chosen once the content moves less than 10 units between frames and at least
		// 0.01 s of unscaled time has passed.
		if (!isDrag && targetLocationType > 0)
		{
			if (targetLocationType == 1)
			{
				this.keepScrollTime += UnityEngine.Time.unscaledDeltaTime;
				if (isHorizontal())
				{
					if (lastLocation == 0)
					{
						lastLocation = scrollRect.content.anchoredPosition.x;
						return;
					}

					if (Mathf.Abs(scrollRect.content.anchoredPosition.x - lastLocation) < 10 && keepScrollTime >= 0.01)
					{
						targetLocationType = 2;
						setTargetLocation();
					}
					lastLocation = scrollRect.content.anchoredPosition.x;

				}
				else if (isVertical())
				{
					if (lastLocation == 0)
					{
						lastLocation = scrollRect.content.anchoredPosition.y;
						return;
					}

					if (Mathf.Abs(scrollRect.content.anchoredPosition.y - lastLocation) < 10 && keepScrollTime >= 0.01)
					{
						targetLocationType = 2;
						setTargetLocation();
					}
					lastLocation = scrollRect.content.anchoredPosition.y;
				}
			}
			// State 2 eases a little each frame using scaled Time.deltaTime. The page-end event
			// fires once, when the position is within distanceEnd, and only if a drag armed it.
			if (targetLocationType == 2)
			{
				if (isHorizontal())
				{
					scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition, targetPos, Time.deltaTime * smooting);
					if (isReadySendItemSelectEvt && Mathf.Abs(scrollRect.horizontalNormalizedPosition - targetPos) < distanceEnd)
					{
						isReadySendItemSelectEvt = false;
						this.sendPageMoveEndEvt(targetIndex);
					}
				}
				else if (isVertical())
				{
					scrollRect.verticalNormalizedPosition = Mathf.Lerp(scrollRect.verticalNormalizedPosition, targetPos, Time.deltaTime * smooting);
					if (isReadySendItemSelectEvt && Mathf.Abs(scrollRect.verticalNormalizedPosition - targetPos) < distanceEnd)
					{
						isReadySendItemSelectEvt = false;
						this.sendPageMoveEndEvt(targetIndex);
					}
				}
			}
		}
	}

	protected void sendPageMoveEndEvt(int id)
	{
		SandyEvent evt = new SandyEvent(SandyEventEnum.onGridPageMoveEndEvent, null, null);
		evt.target = this;
		evt.data = id;
		dispatchEvent(evt);
	}
	/// <summary>
	/// isDrag and the snap state reset even when paging is off; the selection event is armed only
	/// when paging is active.
	/// </summary>
	protected void pageBeginDrag()
	{
		isDrag = true;
		targetLocationType = 0;
		this.keepScrollTime = 0;
		if (!enablePageMove)
		{
			return;
		}
		if (pageNum <= 1)
		{
			return;
		}
		if (scrollRect == null)
		{
			return;
		}

		isReadySendItemSelectEvt = true;
	}
	/// <summary>
	/// State 1 is set regardless of paging; Update's own guards stop it from acting when paging is
	/// off.
	/// </summary>
	protected void pageEndDrag()
	{
		isDrag = false;
		targetLocationType = 1;
		this.keepScrollTime = 0;
		if (!enablePageMove)
		{
			return;
		}
		if (pageNum <= 1)
		{
			return;
		}
		if (scrollRect == null)
		{
			return;
		}

		if (isHorizontal())
		{
			lastLocation = 0;
		}
		else if (isVertical())
		{
			lastLocation = 0;
		}
	}

	/// <summary>
	/// −10 marks that neither axis applies. Example: pages 0, .25, .5, .75, 1 and position .6 give
	/// index 2, because .1 is less than .15. A tie keeps the lower index because the comparison is
	/// strict.
	/// </summary>
	protected void setTargetLocation()
	{
		float x = -10;
		if (isHorizontal())
		{
			x = scrollRect.horizontalNormalizedPosition;
		}
		else if (isVertical())
		{
			x = scrollRect.verticalNormalizedPosition;
		}

		if (x <= -10)
		{
			return;
		}
		int choseIndex = 0;
		float tempValue = Mathf.Abs(listPageValue[choseIndex] - x);
		for (int i = 1; i < listPageValue.Count; i++)
		{
			float value = Mathf.Abs(x - listPageValue[i]);
			if (value < tempValue)
			{
				choseIndex = i;
				tempValue = value;
			}
		}
		this.targetIndex = choseIndex;
		this.targetPos = listPageValue[choseIndex];
	}
	bool _show = true;
	/// <summary>
	/// When true, show and hide use this class's position-parking logic instead of the base
	/// behaviour.
	/// </summary>
	protected virtual bool get_show_opt()
	{
		return true;
	}
	public override bool isShow()
	{
		if (!get_show_opt())
		{
			return base.isShow();
		}
		if (!this.gameObject.activeSelf)
		{
			return false;
		}
		return _show;
	}
	/// <summary>
	/// The GameObject is activated even when _show is already true. A cached z of 1002 is the
	/// initial value, which means no position has been cached yet.
	/// </summary>
	public override void show(bool isFirst = false)
	{
		if (!get_show_opt())
		{
			base.show(isFirst);
			return;
		}
		if (!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
		}
		if (_show)
		{
			return;
		}
		_show = true;
		if (_cachePos.z != 1002)
		{
			this.transform.localPosition = _cachePos;
		}
		this.showRenderAlpha();
	}

	private Vector3 _cachePos = new Vector3(1002, 1002, 1002);
	/// <summary>
	/// Hiding stores the current position and parks the object at (1002, 1002, 1002); show puts it
	/// back.
	/// </summary>
	public override void hide()
	{
		if (!get_show_opt())
		{
			base.hide();
			return;
		}
		if (!_show)
		{
			return;
		}
		_show = false;
		_cachePos = this.transform.localPosition;
		this.transform.localPosition = new Vector3(1002, 1002, 1002);
		this.hideRenderAlpha();
	}

	/// <summary>
	/// Both axis checks are false here; without an override, _later_setDataProviderLua computes a
	/// create length of 0 and makes no renderers.
	/// </summary>
	protected virtual bool isVertical()
	{
		return false;
	}
	protected virtual bool isHorizontal()
	{
		return false;
	}


	protected bool m_bCreateIteming = false;
	int curTickCreateItemNum = 0;
	/// <summary>
	/// Only the viewport plus one extra line of renderers is built. Example: vertical with 3
	/// columns and 4 rows gives 15. With 6 existing children, 6 are reused at once and data IDs
	/// 6–14 are queued for Update. Both ScrollRect axes are switched off here, so the content
	/// cannot be dragged or scrolled during creation.
	/// </summary>
	protected override void _later_setDataProviderLua()
	{
		if (isDispose)
		{
			return;
		}
		if (this == null)
		{
			return;
		}
		if (this.gameObject == null)
		{
			return;
		}
		onBeforeSetLuaData();
		removeAllItemData();
		_dataProvider = cacheDataProviderLua;
		m_bCreateIteming = true;

		int allLen = dataProvider.Count;
		int createLen = 0;
		if (isVertical())
		{
			createLen = viewportCol * (viewportRow + 1);
		}
		else if (isHorizontal())
		{
			createLen = viewportRow * (viewportCol + 1);
		}
		else
		{
			SandyDebug.Assert(false, "不能滚动的组件 不能延迟创建 渲染器");
		}

		if (allLen > createLen)
		{
			allLen = createLen;
		}

		int hasChildCnt = getChildContent().transform.childCount;
		int createImmCnt = 0;//立刻使用相同的渲染
		int createLaterCnt = 0;//留到后边 创建渲染

		if (allLen > hasChildCnt)
		{
			//有复用的
			createLaterCnt = allLen - hasChildCnt;
			createImmCnt = hasChildCnt;
		}
		else
		{
			createImmCnt = allLen;
		}

		for (int i = 0; i < createImmCnt; i++)
		{
			SandyItemRender item = addItemImm(i, false, true);
			resetItemPos(item, i);
		}


		m_laterDataIDs.Clear();

		curTickCreateItemNum = 0;
		if (createLaterCnt > 0)
		{
			for (int i= 0; i < createLaterCnt; i++)
			{
				addLaterCreateItemRender(i + createImmCnt);
			}
		}

		scrollRect.horizontal = false;
		scrollRect.vertical = false;
	}

	/// <summary>
	/// The flag is cleared before onSetLuaData, so scroll changes raised from then on reach
	/// onScroll.
	/// </summary>
	protected virtual void _later_setDataProviderLua_End()
	{
		m_bCreateIteming = false;
		onSetLuaData();

		restResize();
		initView();
	}
	
	List<int> m_laterDataIDs = new List<int>();
	private void addLaterCreateItemRender(int dataID)
	{
		m_laterDataIDs.Add(dataID);
	}
	/// <summary>
	/// Clones the template under the content, adds a SandyItemRender if it lacks one, and positions
	/// it by its data ID.
	/// </summary>
	private void createItemRender(int dataID)
	{
		SandyDebug.Assert(createItemRendererGO != null, "SandyTextImgAreaBase createItemRendererGO is null !!!");
		GameObject rendererGO = SandyUITools.copyAndAdd(createItemRendererGO, getChildContent().transform);

		SandyItemRender rend = rendererGO.GetComponent<SandyItemRender>();
		if (rend == null)
		{
			rend = rendererGO.gameObject.AddComponent<SandyItemRender>();
		}

		rend.show(false);
		rend.owner = this;

		addItemImmByItem(rend, dataID, false, true);
		resetItemPos(rend, dataID);
	}

	private void _playTweenAnim1(SandyItemRender rend)
	{
		rend.playTweenAnim1(this.renderItemAnimDist);
	}
	List<SandyItemRender> m_playAnimItem = null;
	/// <summary>
	/// Renderers are collected until a row completes ((dataID+1) is a multiple of viewportCol) or
	/// the last item arrives. The earlier members of that row are then prepended from
	/// _activeChildren, and the whole row plays together. Example: viewportCol 4 and dataID 7 give
	/// row start 4; 10 items and dataID 9 give offset 2 and start 8.
	/// </summary>
	private void _playTweenAnim2(SandyItemRender rend, int dataID)
	{
		if (m_playAnimItem == null)
		{
			m_playAnimItem = new List<SandyItemRender> ();
		}
		rend.readyPlayTweenAnim2();
		m_playAnimItem.Add(rend);
		
		int offset = 0;
		Boolean bplay = false;
		if ((dataID + 1) % viewportCol == 0)
		{
			bplay = true;
			offset = viewportCol;
		}
		else if (dataID + 1 == _dataProvider.Count)
		{
			bplay = true;
			offset = _dataProvider.Count % viewportCol;
		}

		if (bplay)
		{
			int sign = -1;
			int activeChildStart = dataID - offset + 1;
			for (int i = 0; i < _activeChildren.Count; i ++)
			{
				SandyItemRender _item = _activeChildren[i];
				if (_item.dataID == activeChildStart)
				{
					sign = i;
				}
			}

			if (sign >= 0)
			{

				int startNum = m_playAnimItem[0].dataID - activeChildStart;
				for (int i = startNum -1; i >= 0; i --)
				{
					SandyItemRender _item = _activeChildren[i + sign];
					_item.readyPlayTweenAnim2();
					m_playAnimItem.Insert(0 , _item);
				}
			}


			for (int i= 0; i < m_playAnimItem.Count; i ++)
			{
				SandyItemRender item = m_playAnimItem[i];
				item.playTweenAnim2();
			}
			m_playAnimItem.Clear();
		}
	}

	/// <summary>
	/// Vertical is row-major: dataID 7 with viewportCol 3 gives row 2, col 1. Horizontal is
	/// column-major: dataID 5 with viewportRow 2 gives row 1, col 2.
	/// </summary>
	private void resetItemPos(SandyItemRender rend, int dataID)
	{
		int row = 0;
		int col = 0;
		if (isVertical())
		{
			row = dataID / viewportCol;
			col = dataID % viewportCol;
		}
		else
		{
			row = dataID % viewportRow;
			col = dataID / viewportRow;
		}
		this.setItemPos(rend, row, col);
	}



	/// <summary>
	/// Returns false once the content holds exactly the viewport-plus-one-line count; otherwise
	/// returns true only if a renderer template exists.
	/// </summary>
	protected override bool needLaterCreateRenderItem()
	{
		int min_child = 0;
		if (isVertical())
		{
			min_child = viewportCol * (viewportRow + 1);
		}
		else if (isHorizontal())
		{
			min_child = viewportRow * (viewportCol + 1);
		}

		int hasChildCnt = getChildContent().transform.childCount;
		if (hasChildCnt == min_child)
		{
			return false;
		}

		if (createItemRendererGO != null)
		{
			return true;
		}

		return false;
	}


	bool child_dispose_ssc = false;
	/// <summary>
	/// The flag makes repeat calls no-ops. Clearing m_bCreateIteming stops Update from draining the
	/// creation queue.
	/// </summary>
	public override void Dispose()
	{
		if (child_dispose_ssc)
		{
			return;
		}
		child_dispose_ssc = true;
		m_bCreateIteming = false;
		base.Dispose();
	}

	/// <summary>
	/// These interface handlers do nothing; drag forwarding goes through the onBeginDrag, onEndDrag
	/// and onMoveDrag overrides.
	/// </summary>
	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	/// <summary>
	/// Stops inertia, unless the component is disposed or has no ScrollRect.
	/// </summary>
	public void stopMove()
	{
		if (isDispose)
		{
			return;
		}
		if (this.scrollRect == null)
		{
			return;
		}
		this.scrollRect.StopMovement();
	}
}
