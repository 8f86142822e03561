/*
 * Lays out a virtualized chat list inside a ScrollRect. Only the item renders in items exist,
 * while dataVOHeight keeps one height per data record (dataID is 1-based, and 0 means not yet
 * measured). Callers size the record list with initDataList or addDataList, add renders at either
 * end with addMsgFront or addMsgBack, then call resetContent. resetContent measures new renders,
 * positions every render and sizes the content, either stacking from the top or packing against
 * the bottom depending on bBaseBottom. onScroll then reports the visible edge to the Lua
 * chatScrollManager and raises throttled query and scroll events.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class SandyChatTextAreaScroll : SandyChatTextAreaBase
{
	/// <summary>
	/// Cleared by addMsgFront and addMsgBack and set again by resetContent, so onScroll ignores
	/// scrolling while newly added renders have not been laid out.
	/// </summary>
	private bool m_bCanCallLuaOnScroll = true;
	/// <summary>
	/// One-shot switch: when set, the next onScroll call resets it to false and returns without
	/// doing anything else.
	/// </summary>
	private bool m_notSendOnScrollEvt = false;
	public bool notSendOnScrollEvt
	{
		get{return m_notSendOnScrollEvt;}
		set{m_notSendOnScrollEvt = value;}
	}

	/// <summary>
	/// Passed as the first argument to every chatScrollManager Lua call made by this class.
	/// </summary>
	private int m_voTableID = -1;
	public int voTableID
	{
		get{return m_voTableID;}
		set{m_voTableID = value;}
	}

	private string m_itemRendererClassLua;
	public string itemRendererClassLua
	{
		get{return m_itemRendererClassLua;}
		set{m_itemRendererClassLua = value;}
	}

	/// <summary>
	/// How close, in records, the lowest visible record may be to the last record for bAtDataBottom
	/// to still report true.
	/// </summary>
	private int m_bottomDataNum = 5;
	public int bottomDataNum
	{
		get{return m_bottomDataNum;}
		set{m_bottomDataNum = value;}
	}

	/// <summary>
	/// Maps dataID to true when its render was added with addMsgFront; resetContentByTop sets it to
	/// false once that render gets its first measured height.
	/// </summary>
	private Dictionary<int, bool> m_DataMapBFront = new Dictionary<int, bool>();
	/// <summary>
	/// Maps dataID to true once a layout pass has positioned its render; the add methods set it
	/// false, and the bottom-mode shrink checks only trust the first render's position when this is
	/// true.
	/// </summary>
	private Dictionary<int, bool> m_DataMapBPos = new Dictionary<int, bool>();

	/// <summary>
	/// When true, the content is sized up front and renders are packed against its bottom; when
	/// false, renders stack down from the top.
	/// </summary>
	public bool _bBaseBottom = true;

	public bool bBaseBottom
	{
		get{return _bBaseBottom;}
		set{_bBaseBottom = value;}
	}

	/// <summary>
	/// Height assumed for an unmeasured record above the first render; set to two cell heights in
	/// myAwake.
	/// </summary>
	protected int defaultVOHeight;
	/// <summary>
	/// Real time of the last query and scroll event sent; 0 means none has been sent yet, which
	/// lets the first call through.
	/// </summary>
	protected float queryTime;
	protected float scrollTime;

	#region dataVOHeight var
	/// <summary>
	/// One entry per data record at index dataID - 1, holding its measured height, or 0 if it has
	/// not been measured.
	/// </summary>
	private List<int> dataVOHeight = new List<int>();
	#endregion

	protected override void myAwake ()
	{
		if (_myAwake == true)
			return;
		
		base.myAwake ();
		
		// Derived after base.myAwake; for example, a cellHeight of 24 gives 48 per unmeasured
		// record.
		defaultVOHeight = cellHeight * 2;
	}
	
	/// <summary>
	/// Replaces the height list with num zeros and resets all layout state. In bottom mode it then
	/// reserves num * defaultVOHeight of content and jumps to the bottom before loading the item
	/// asset; for example, 30 records at 48 give 1200.
	/// </summary>
	public void initDataList(int num)
	{
		dataVOHeight = new List<int>(num);
		for(int i = 0; i < num; i++)
		{
			dataVOHeight.Add(0);	
		}
		// clear zeroes the new list again and also runs myAwake, so defaultVOHeight is ready
		// before it is used below.
		clear();
		myAwake();

		if(bBaseBottom == true)
		{
			//设置content的高度为 总记录数*默认高度
			RectTransform rectTran = getScrollRectTran();
			rectTran.sizeDelta = new Vector2 (rectTran.sizeDelta.x, num * defaultVOHeight);
			
			//设置到底部
			scrollRect.verticalNormalizedPosition = 0.0f;
		}

		startLoadItemAB();
	}

	/// <summary>
	/// Appends unmeasured records only; the content is resized on the next resetContent.
	/// </summary>
	public void addDataList(int num)
	{
		for(int i = 0; i < num; i++)
		{
			dataVOHeight.Add(0);
		}
	}

	/// <summary>
	/// dataID is 1-based and must be between 1 and the record count, otherwise the list indexer
	/// throws.
	/// </summary>
	public void setDataVOHeight(int dataID, int height)
	{
		dataVOHeight [dataID - 1] = height;
	}
	
	public int getDataVOHeight(int dataID)
	{
		return dataVOHeight [dataID - 1];
	}

	/// <summary>
	/// Takes a render from the base class, binds it to dataID and inserts it above the others, both
	/// in items and in sibling order. It then renumbers activeID so each value matches the list
	/// index.
	/// </summary>
	public void addMsgFront(int d, int dataID)
	{
		myAwake();
		
		SandyItemRender itemRender = getItemRender(true);
		itemRender.dataID = dataID;
		
		items.Insert (0, itemRender);

		itemRender.gameObject.SetActive (true);
		itemRender.gameObject.transform.SetAsFirstSibling();

		// 标记新加的数据 在前面.
		m_DataMapBFront[dataID] = true;
		
		//还没有设置content高度, 所以此时不能设置他正确的预期位置.
		m_DataMapBPos[dataID] = false;

		#region 更新渲染角标
		int cnt = items.Count;
		for(int i = 0; i < cnt; i++)
		{
			items[i].activeID = i;
		}
		#endregion
		
		// Blocks onScroll until resetContent lays the new render out.
		m_bCanCallLuaOnScroll = false;

		initItemRender(itemRender, d);
	}
	
	/// <summary>
	/// Same as addMsgFront, but appends the render at the end of items and as the last sibling.
	/// </summary>
	public void addMsgBack(int d, int dataID)
	{
		myAwake();
		
		SandyItemRender itemRender = getItemRender();		
		itemRender.dataID = dataID;

		items.Add (itemRender);

		itemRender.gameObject.SetActive (true);
		itemRender.gameObject.transform.SetAsLastSibling();
		
		// 标记新加的数据 在后面.
		m_DataMapBFront[dataID] = false;
		
		//还没有设置content高度, 所以此时不能设置他正确的预期位置.
		m_DataMapBPos[dataID] = false;
		
		#region 更新渲染角标
		int cnt = items.Count;
		for(int i = 0; i < cnt; i++)
		{
			items[i].activeID = i;
		}
		#endregion

		m_bCanCallLuaOnScroll = false;

		initItemRender(itemRender, d);
	}

	/// <summary>
	/// Rebinds an already rendered record with new data d; does nothing if no render in items has
	/// this dataID.
	/// </summary>
	public void refreshMsg(int d, int dataID)
	{
		myAwake();
		
		SandyItemRender itemRender = null;

		int cnt = items.Count;
		for(int i = 0; i < cnt; i++)
		{
			SandyItemRender item = items[i];
			if(item.dataID == dataID)
			{
				itemRender = item;
				break;		
			}
		}

		if(itemRender == null)
		{
			return;
		}

		//重新设置高度
		setDataVOHeight(dataID, 0);
		// Zeroing the stored height together with this flag makes the next resetContent measure
		// the render again instead of reusing the old height.
		itemRender.alreadyRefreshHeight = true;

		itemRender.isFromLua = true;
		itemRender.setBindPop(bindPop);
		// A render without a Lua table class gets the Lua behaviour registered using the loaded
		// renderer's name; any other render is updated through setChatValueByIndex.
		if(string.IsNullOrEmpty(itemRender.itemRendererClassLua) == true)
		{
			//Lua-Class
			SandyCallLuaFun.registerChatItemRendererBehaviour(itemRender, load_itemRenderer.name, d, bindPop, 0);
		}
		else
		{
			//Lua-tab
			itemRender.setChatValueByIndex(d, 0);
		}
	}

	/// <summary>
	/// True when nothing is rendered, or when the lowest visible record is within bottomDataNum of
	/// the last record. For example, with 50 records and bottomDataNum 5, record 45 gives true and
	/// record 44 gives false.
	/// </summary>
	public bool bAtDataBottom()
	{
		int bottomDataID = findViewBottomDataID();
		if(bottomDataID == -1)
		{
			return true;
		}
		else
		{	
			int total = dataVOHeight.Count;
			if(bottomDataID + bottomDataNum >= total)
			{
				return true;	
			}
		}
		
		return false;
	}

	/// <summary>
	/// Returns the dataID of the lowest render whose top lies above the viewport's bottom edge, or
	/// -1 if nothing is rendered or there is no ScrollRect.
	/// </summary>
	public int findViewBottomDataID()
	{
		int dataID = -1;
		int len = items.Count;
		if(len > 0 && scrollRect != null)
		{
			int height = (int)scrollRect.viewport.rect.height;
			// The content y is the scrolled offset, so the viewport covers distances y to y +
			// height from the content top, and render positions are negative offsets from that
			// top.
			int y = (int)scrollRect.content.anchoredPosition.y;		
			// Scans upward from the last render. For example, with y 100, height 500 and render
			// tops at 400, 550 and 700, the 700 render is not above 600 but the 550 render is, so
			// that render wins.
			for(int i = len - 1; i >= 0; i--)
			{
				SandyItemRender item = items [i];
				int curY = -(int)item.rectTransform.anchoredPosition.y;
				
				if(curY < y + height)
				{
					dataID = item.dataID;
					
					break;
				}
			}
		}

		return dataID;
	}

	public void resetContent()
	{
		//1.此方法只能调用一次, 不能循环调用.
		//2.show-item有几个, 就调用这个方法几次.
		//3.确定当前范围内的item有几个(renderItem是预制件个数和显示范围的n倍身高), 直接计算.
		//4.确定整个范围内的高度, 使用之前创建的默认数据 来完成.
		//5.tagMap 主要用来处理数据, 不重排大小.
		if(scrollRect == null)
			return;

		if(bBaseBottom == false)
		{
			resetContentByTop();
		}
		else
		{
			resetContentByBottom();
		}


		// Only re-enabled here, after a layout pass; an early return above leaves onScroll
		// blocked.
		m_bCanCallLuaOnScroll = true;
	}

	/// <summary>
	/// Stacks the renders downward from the total height of the records above the first render,
	/// then sizes the content to include the records below. Example: 10 records, default height 48,
	/// renders for records 4 to 6 measured at 30, 50 and 20, nothing else measured. The renders sit
	/// at -144, -174 and -224, and the content is 244.
	/// </summary>
	public void resetContentByTop()
	{
		#region [var]
		int num = 0;
		SandyItemRender firstItem = null;
		if(items.Count > 0)
		{
			firstItem = items [0];
		}
		
		//1.计算出excludeTopTotalHeigh的值
		int excludeTopTotalHeigh = 0;
		int excludeTopTotalHeigh2 = 0;

		// Unmeasured records above the first render count as defaultVOHeight; with no renders, the
		// loop covers every record.
		for(int i = 0; i < dataVOHeight.Count; i++)
		{
			int dataID = i + 1;

			if(firstItem != null && dataID == firstItem.dataID)
			{
				break;
			}

			int dataVOH = getDataVOHeight(dataID);
			if(dataVOH == 0)
			{
				dataVOH = defaultVOHeight;
			}

			excludeTopTotalHeigh2 += dataVOH;	
			
			num = dataID;
		}

		excludeTopTotalHeigh = excludeTopTotalHeigh2;

		//4.重置每一个item-renderer的位置
		int adjustNum = 0;
		int contentHeight = excludeTopTotalHeigh;
		for(int i = 0; i < items.Count; i++)
		{
			SandyItemRender item = items[i];
			
			int dataID = item.dataID;
			num = item.dataID;

			// A render with stored height 0 that is not flagged alreadyRefreshHeight adds 0, so
			// the next render takes the same position.
			int pHeight = getDataVOHeight(dataID);

			// 第一次添加的计算方式.因为这时候却少目标大小.
			if(pHeight == 0 && item.alreadyRefreshHeight == true)
			{
				//2.获取自己原始vo高度
				int rHeight = getItemRenderHeight(item);

				//3.记录当前render的高度
				if(rHeight < cellHeight)	//最少余一行.
				{
					rHeight = cellHeight;
				}
				setDataVOHeight(dataID, rHeight);
				pHeight = rHeight;

				// 从前面添加的数据, 标记为已经确定位置.
				if(m_DataMapBFront.ContainsKey(dataID))
				{
					if(m_DataMapBFront[dataID] == true)
					{
						adjustNum += pHeight;
					}
					// Cleared after the first measurement, so a render is only treated as
					// front-added once.
					m_DataMapBFront[dataID] = false;
				}
			}
			
			// The render's top sits contentHeight below the content top, hence the negative y.
			item.rectTransform.anchoredPosition = new Vector2(0, -contentHeight);
			
			contentHeight += pHeight;

			// 标记已经处理过的可现实数据
			m_DataMapBPos[item.dataID] = true;
		}

		// num记录 跳转的数据, 在下一步执行.
		
		int showKeyID = num;
		// Records below the last render add only their stored height, so unmeasured ones count as
		// 0 here, unlike those above.
		for(int i = showKeyID; i < dataVOHeight.Count; i++)
		{
			int dataID = i + 1;
			int dataVOH = getDataVOHeight(dataID);
			contentHeight += dataVOH;
		}
		
		// Keeps the content at least 1 high when nothing has any height.
		if(contentHeight == 0)
		{
			contentHeight = 1;
		}
		
		//设置content高度
		RectTransform rectTran = getScrollRectTran();
		rectTran.sizeDelta = new Vector2 (rectTran.sizeDelta.x, contentHeight);

		#endregion
	}

	// 只适合自下而上的滚动.
	public void resetContentByBottom()
	{
		// Grows the content to the needed height at once. It shrinks it only when record 1 is
		// rendered, already positioned and its top is not above the viewport's top; it then snaps
		// the content back to y 0 and sets bNeedEndDrag.
		RectTransform rectTran = getScrollRectTran();
		int contentHeight = (int)rectTran.sizeDelta.y;

		// 更新当前容器当前最佳高度
		int curContentNeedHeight = getCurContentByBottomNeedHeight();
		if(curContentNeedHeight > contentHeight)
		{
			rectTran.sizeDelta = new Vector2 (rectTran.sizeDelta.x, curContentNeedHeight);
		}
		else if(curContentNeedHeight != contentHeight && items.Count > 0)		// 内部数据拉动
		{
			SandyItemRender firstItem = items[0];
			if(firstItem.dataID == 1)
			{
				if(m_DataMapBPos.ContainsKey(firstItem.dataID) && m_DataMapBPos[firstItem.dataID])
				{
					// h becomes the first render's distance from the content top; h >= y means it
					// is not above the viewport's top edge.
					int h = (int)firstItem.rectTransform.anchoredPosition.y;
					int y = (int)scrollRect.content.anchoredPosition.y;
					h = -h;
					if(h >= y)
					{
						// 现在需要的高度大于当前
						rectTran.sizeDelta = new Vector2 (rectTran.sizeDelta.x, curContentNeedHeight);

						// 切换位置, 之后的 OnDrag 执行
						Vector2 pos = rectTran.anchoredPosition;
						pos.y = 0;
						rectTran.anchoredPosition = pos;

						// 在滚动的时候, 改变了 content 的高度, 需要再 EndDrag 后(BeginDrag 之前) 在执行一次 checkResetContentHeightByBottom. 
						// 设置此标记, 使 checkResetContentHeightByBottom 起作用.
						bNeedEndDrag = true;
					}
				}
			}
		}
		
		// 更新, 更新item位置
		contentHeight = (int)rectTran.sizeDelta.y;
		// Packs renders against the content bottom: the running sum starts with the stored heights
		// of records below the last render, and each render goes at sum - contentHeight. For
		// example, with content 1200, nothing below, and last two renders of 60 and 40, they sit
		// at -1140 and -1100.
		int excludeBottomTotalHeigh2 = 0;
		
		#region [var]
		int lastDataID = 0;
		if(items.Count > 0)
		{
			lastDataID = items [items.Count - 1].dataID;
		}
		#endregion
		
		int showKeyID2 = lastDataID;
		for(int i = showKeyID2; i < dataVOHeight.Count; i++)
		{
			int dataID = i + 1;
			int dataVOH = getDataVOHeight(dataID);
			
			excludeBottomTotalHeigh2 += dataVOH;
		}
		
		// 更新每个渲染element的位置
		for(int i = items.Count - 1; i >= 0; i--)
		{
			SandyItemRender item = items[i];
			lastDataID = item.dataID;
			
			// Uses heights already stored by getCurContentByBottomNeedHeight above, which measures
			// new renders.
			int pHeight = getDataVOHeight(lastDataID);

			excludeBottomTotalHeigh2 += pHeight;

			item.rectTransform.anchoredPosition = new Vector2(0, excludeBottomTotalHeigh2-contentHeight);

			// 标记已经处理过的可现实数据
			m_DataMapBPos[item.dataID] = true;
		}
	}
	
	// Content将会需要的高度.
	public int getCurContentByBottomNeedHeight()
	{
		#region [var]
		//------从待处理数据索引中获取排除当前需要渲染的高度-------
		int num = 0;
		// Gives the same total as resetContentByTop (defaults above the first render, measured
		// renders, stored heights below) without positioning anything. It still stores the first
		// measurement of each render flagged alreadyRefreshHeight.
		SandyItemRender firstItem = null;
		if(items.Count > 0)//need renderItem num
		{
			firstItem = items [0];
		}
		
		int excludeTopTotalHeigh = 0;
		int excludeTopTotalHeigh2 = 0;
		
		for(int i = 0; i < dataVOHeight.Count; i++)
		{
			int dataID = i + 1;
			if(firstItem != null && dataID == firstItem.dataID)
			{
				break;
			}
			
			int dataVOH = getDataVOHeight(dataID);
			if(dataVOH == 0)
			{
				dataVOH = defaultVOHeight;
			}
			
			excludeTopTotalHeigh2 += dataVOH;
			
			num = dataID;
		}
		
		excludeTopTotalHeigh = excludeTopTotalHeigh2;
		#endregion
		
		// 现在需要的高度
		int needHeight = excludeTopTotalHeigh;
		for(int i = 0; i < items.Count; i++)
		{
			SandyItemRender item = items[i];
			
			int dataID = item.dataID;
			num = item.dataID;
			
			int pHeight = getDataVOHeight(dataID);
			
			// 第一次添加的计算方式.因为这时候却少目标大小.
			if(pHeight == 0 && item.alreadyRefreshHeight == true)
			{	
				int rHeight = getItemRenderHeight(item);
				if(rHeight < cellHeight)	//最少余一行.
				{
					rHeight = cellHeight;
				}
				setDataVOHeight(dataID, rHeight);
				pHeight = rHeight;
			}
			
			needHeight += pHeight;
		}
		
		// 一直遍历到没我高度记录的,  num记录 跳转的数据, 在下一步执行.
		int showKeyID = num;
		for(int i = showKeyID; i < dataVOHeight.Count; i++)
		{
			int dataID = i + 1;
			int dataVOH = getDataVOHeight(dataID);
			needHeight += dataVOH;
		}
		
		if(needHeight == 0)
		{
			needHeight = 1;
		}

		return needHeight;
	}

	/// <summary>
	/// Re-runs resetContentByBottom when record 1 is rendered, positioned and not above the
	/// viewport top, and the content height differs from the needed height. onScroll calls it on
	/// every handled scroll.
	/// </summary>
	public void checkResetContentHeightByBottom()
	{
		if(items.Count > 0)
		{
			SandyItemRender firstItem = items[0];
			if(firstItem.dataID == 1)
			{
				if(m_DataMapBPos.ContainsKey(firstItem.dataID) && m_DataMapBPos[firstItem.dataID])
				{
					int h = (int)firstItem.rectTransform.anchoredPosition.y;
					int y = (int)scrollRect.content.anchoredPosition.y;
					h = -h;
					if(h >= y)
					{
						RectTransform rectTran = getScrollRectTran();
						int curContentHeight = (int)rectTran.sizeDelta.y;
						int curContentNeedHeight = getCurContentByBottomNeedHeight();
						if(curContentNeedHeight != curContentHeight)
						{
							//现在的顶部有item, 处理mask需要拉动的情况下需要激活这个处理逻辑
							resetContentByBottom();
						}
					}
				}
			}
		}
	}

	// 检查待处理的数据数量
	public int needAddRenderItem(bool bUp)
	{
		// Returns 1 when there are no renders. For bUp, it also returns 1 when the first render's
		// bottom is above the viewport top; otherwise, when the last render's top is below the
		// viewport bottom. Else it returns 0. For example, with y 300 and a first render with top
		// 200 and height 80, the bottom is 280 < 300, giving 1.
		if(scrollRect == null)
			return 0;
		
		int height = (int)scrollRect.viewport.rect.height;
		int y = (int)scrollRect.content.anchoredPosition.y;

		int rNum = 0;

		if(bUp == true)
		{
			int mh = y;
			if (items.Count > 0) //need renderItem num
			{
				SandyItemRender item = items [0];
				// Uses the stored height, so an unmeasured render counts as zero high.
				int h = getDataVOHeight(item.dataID);
				int cy = - (int)item.rectTransform.anchoredPosition.y;
				int cym = cy + h; 
				
				if (cym < mh)     // 需要增加 renderItem
				{
					rNum = 1;
				}
			}
			else
			{
				rNum = 1;
			}
		}
		else
		{
			int mh = y + height;
			if (items.Count > 0) //need renderItem num
			{
				
				SandyItemRender item = items [items.Count - 1];
				int cy = - (int)item.rectTransform.anchoredPosition.y;
				
				if (cy > mh) // 需要增加 renderItem
				{
					rNum = 1;
				}
			}
			else
			{
				rNum = 1;
			}
		}
		
		return rNum;
	}
	
	// 检查出去但没有处理的数量
	public int outViewportNum(bool bUp)
	{
		// Counts renders wholly above the viewport top when bUp is set, or renders whose top is
		// below the viewport bottom otherwise, using the same edge tests as needAddRenderItem.
		if(scrollRect == null)
			return 0;
		
		int outViewNum = 0;		
		int height = (int)scrollRect.viewport.rect.height;
		int y = (int)scrollRect.content.anchoredPosition.y;

		if(bUp == true)
		{
			int mh = y;
			for(int i = 0; i < items.Count; i++)
			{
				SandyItemRender item = items [i];
				
				int h = getDataVOHeight(item.dataID);
				int cy = - (int)item.rectTransform.anchoredPosition.y;
				int cym = cy + h; 

				if(cym < mh)
				{
					outViewNum += 1;
				}
			}
		}
		else
		{
			int mh = y + height;
			for(int i = 0; i < items.Count; i++)
			{				
				SandyItemRender item = items [i];
				int cy = - (int)item.rectTransform.anchoredPosition.y;

				if(cy > mh)
				{
					outViewNum += 1;
				}
			}
		}
		
		return outViewNum;
	}

	#region HUA
	#region 滚动消息
	/// <summary>
	/// Dispatches boxQueryNewDataEvent at most once per 2 seconds of real time, with data 0 for the
	/// bottom and 1 for the top. For example, calls at 10, 11 and 12.5 s send only at 10 and 12.5.
	/// </summary>
	protected void sendQueryDataEvent(bool bBottom = true) 	// 根据情况准备接收消息数据
	{	
		float t = SandyTimeUtils.getRealTime();
		if(queryTime == 0)
		{
			queryTime = t;
		}
		else if(t - queryTime > 2)
		{
			queryTime = t;
		}
		else
		{
			return;
		}

		SandyEvent evt = new SandyEvent(SandyEventEnum.boxQueryNewDataEvent);
		
		if(bBottom == true)
		{
			evt.data = 0;
		}
		else
		{
			evt.data = 1;
		}
		
		dispatchEvent (evt);
	}

	/// <summary>
	/// Minimum number of seconds between onScroll events; 0 or less turns them off.
	/// </summary>
	public float _scrollEvtTime = -1;
	public float scrollEvtTime {
		get { 
			return _scrollEvtTime; 
		}
		set { 
			myAwake();
			_scrollEvtTime = value; 
		}
	}
	
	/// <summary>
	/// Uses the same throttle as sendQueryDataEvent, but with scrollEvtTime as the interval and
	/// onScrollEvent as the event.
	/// </summary>
	protected void sendOnScrollEvent(bool bBottom = true) 	// scroll event 
	{		
		if(_scrollEvtTime <= 0)
		{
			return;
		}

		float t = SandyTimeUtils.getRealTime();
		if(scrollTime == 0)
		{
			scrollTime = t;
		}
		else if(t - scrollTime > _scrollEvtTime)
		{
			scrollTime = t;
		}
		else
		{
			return;
		}
		
		SandyEvent evt = new SandyEvent(SandyEventEnum.onScrollEvent);
		if(bBottom == true)
		{
			evt.data = 0;
		}
		else
		{
			evt.data = 1;
		}
		
		dispatchEvent (evt);
	}
	#endregion

	/// <summary>
	/// Content y seen by the last handled scroll; compared with the new y to tell the direction.
	/// </summary>
	protected int m_lastScrollPosY = 0;

	public bool bNeedEndDrag = false;	// 在滚动的时候, 改变了 content 的高度, 需要再 EndDrag 后(BeginDrag 之前) 在执行一次 checkResetContentHeightByBottom.
	public override void onScroll ()
	{
		// Returning here skips updating m_lastScrollPosY, so the next handled scroll compares
		// against the older position.
		if(m_bCanCallLuaOnScroll == false)
			return;

		if(notSendOnScrollEvt == true)
		{
			notSendOnScrollEvt = false;
			return;
		}
		
		if(scrollRect == null)
			return;

		if (scrollRect.vertical == false)
			return;

		// 0 is the bottom of the range and 1 the top; the rising-y branch tests for being near 0
		// and queries with bBottom true.
		float nY = scrollRect.verticalNormalizedPosition;	// 垂直的比例(0-1)
		int y = (int)scrollRect.content.anchoredPosition.y;	// 当前y值偏移量

		if(y > m_lastScrollPosY) // scrollDown
		{
			if(nY <= 0.2f)
			{
				sendQueryDataEvent(true);
			}

			sendOnScrollEvent(true);

			// Lua receives the last render's dataID, the reusable count (cached renders plus
			// renders above the viewport) and the 0 or 1 from needAddRenderItem(true); the call is
			// only made when that value is 1.
			int _fuck_dataID = -1;		// DataID - start
			int outViewNum = 0;
			int _fuck_num = 0;

			int numI = items.Count;
			if(numI > 0) //need renderItem num
			{
				SandyItemRender item = items [numI - 1];
				
				_fuck_dataID = item.dataID;
			}

			outViewNum = cache_items.Count;
			outViewNum += outViewportNum (true);

			_fuck_num = needAddRenderItem (true);
			if (_fuck_num > 0)
			{
				LuaScriptMgr.Instance.CallLuaFunction ("chatScrollManager.scrollDown", voTableID, _fuck_dataID, outViewNum, _fuck_num);
			}


		}
		else if( y < m_lastScrollPosY) // scrollUp
		{
			float unitY = 0.2f;			// 尝试性%, 可以自己设置.
			if(nY >= 1-unitY)
			{
				sendQueryDataEvent(false);
			}

			sendOnScrollEvent(false);

			// Mirrors the other branch, using the first render's dataID, renders below the
			// viewport, and scrollUp.
			int _fuck_dataID = -1;		// DataID - start
			int outViewNum = 0;
			int _fuck_num = 0;

			int numI = items.Count;
			if(numI > 0) //need renderItem num
			{
				SandyItemRender item = items [0];
				
				_fuck_dataID = item.dataID;
			}

			outViewNum = cache_items.Count;
			outViewNum += outViewportNum (false);
			
			_fuck_num = needAddRenderItem (false);
			if (_fuck_num > 0) 
			{
				LuaScriptMgr.Instance.CallLuaFunction ("chatScrollManager.scrollUp", voTableID, _fuck_dataID, outViewNum, _fuck_num);
			}
		}

		// Runs even when y is unchanged.
		checkResetContentHeightByBottom ();

		// 记录当前位置
		m_lastScrollPosY = y;
	}
	#endregion


	/// <summary>
	/// After the base handling, tells Lua that the item asset has loaded.
	/// </summary>
	protected override void _onABItemLoadOK()
	{
		base._onABItemLoadOK();

		LuaScriptMgr.Instance.CallLuaFunction ("chatScrollManager.itemLoadOK", voTableID);
	}

	/// <summary>
	/// Zeroes every stored height but keeps the record count, drops both flag maps, runs the base
	/// _clear, and shrinks the content to height 1 if there is content.
	/// </summary>
	public override void clear ()
	{
		myAwake();

		// 清理掉差距高度记录
		if(dataVOHeight != null)
		{
			for(int i = 0; i < dataVOHeight.Count; i++)
			{
				dataVOHeight[i] = 0;
			}
		}

		// 清理掉记录的标记
		if(m_DataMapBFront != null)
		{
			m_DataMapBFront.Clear();
		}
		if(m_DataMapBPos != null)
		{
			m_DataMapBPos.Clear();
		}

		_clear ();
		
		if(scrollRect == null || scrollRect.content == null)
			return;
		
		RectTransform rectTran = getScrollRectTran();
		if(rectTran == null)
			return;

		rectTran.sizeDelta = new Vector2 (rectTran.sizeDelta.x, 1);
	}
}
