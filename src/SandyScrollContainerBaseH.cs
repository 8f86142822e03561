/*
 * Recycles a pool of item renderers across a horizontally scrolling, column-major grid, so only
 * the columns at the viewport hold live items. setContentBackSize sizes the content from the data
 * count and resets the tracked column range, and initChildRect places the pooled children. Each
 * onScroll turns the normalized position into a visible column range and rebinds pool columns to
 * the newly exposed ones. Pool columns are found by their index in _activeChildren, and
 * sortByDataID runs after every rebind.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class SandyScrollContainerBaseH : SandyScrollContainerBase
{
	protected int totalColNum = 1;
	protected int totalScrollWidth = 1;
	
	protected override bool isHorizontal()
	{
		return true;
	}
	
	protected override void initView()
	{
		base.initView();
		scrollRect.horizontal = true;
		scrollRect.vertical = false;
	}
	
	/// <summary>
	/// Shrinks the list width to fit when active children fill fewer than viewportCol columns; with none
	/// active it still keeps one item width.
	/// </summary>
	protected override void restResize()
	{
		if (!autoResize)
		{
			return;
		}
		
		int num = 0;
		int childCount = getChildContent().transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			if (getChildContent().transform.GetChild(i).gameObject.activeSelf)
			{
				num++;
			}
		}
		int num2 = 1;
		if (num > 0)
		{
			// Ceiling division: 5 active children in 2 rows need 3 columns, capped at viewportCol.
			num2 = (num + viewportRow - 1) / viewportRow;
			if (num2 > viewportCol)
			{
				num2 = viewportCol;
			}
		}
		
		float num3 = itemWidth * num2;
		rectTransform.sizeDelta = new Vector2(num3, height);
	}
	
	protected override void setContentBackSize()
	{
		RectTransform component = getGridContent().GetComponent<RectTransform>();
		// Ceiling of data count over rows: 7 items in 2 rows give 4 columns, 400 wide at itemWidth
		// 100.
		totalColNum = dataProvider.Count / viewportRow;
		if (dataProvider.Count % viewportRow > 0)
		{
			totalColNum++;
		}
		lastStartLine = 0;
		int num = _activeChildren.Count - 1;
		// The range starts at column 0 and ends at the last pool child's column: 9 children in 2
		// rows end at column 4.
		lastEndLine = num / viewportRow;
		totalScrollWidth = itemWidth * totalColNum;
		component.sizeDelta = new Vector2(totalScrollWidth, viewportRow * itemHeight);
	}
	
	protected override void initChildRect()
	{	
		base.initChildRect();
		
		for (int i = 0; i < _activeChildren.Count; i++)
		{
			SandyItemRender sandyItemRender = _activeChildren[i];
			int col = sandyItemRender.dataID / viewportRow;
			int row = sandyItemRender.dataID % viewportRow;
			setItemPos(sandyItemRender, row, col);
		}
	}
	
	protected override void onScroll(bool bNeedSendQueryEvent = false)
	{
		base.onScroll(bNeedSendQueryEvent);
		
		float num = scrollRect.horizontalNormalizedPosition;
		// Events fire only when the caller asks and querying is allowed. Moving toward 1 past 0.5
		// queries with true, and moving toward 0 below 0.2 queries with false. An unchanged
		// position passes both direction tests, so the thresholds decide.
		if (num >= oldScrollPos && (double)num > 0.5 && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendQueryDataEvent(true);
		}
		else if (num <= oldScrollPos && num < 0.2f && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendQueryDataEvent(false);
		}
		if (num >= oldScrollPos && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendOnScrollEvent(true);
		}
		else if (num <= oldScrollPos && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendOnScrollEvent(false);
		}
		if (bCanSendQueryEvent)
		{
			oldScrollPos = num;
		}
		if (totalScrollWidth <= viewWidth)
		{
			return;
		}
		if (num < 0f)
		{
			num = 0f;
		}
		if (num > 1f)
		{
			num = 1f;
		}
		float pos = num;
		List<List<int>> newDataIDs = new List<List<int>>();
		int num2 = -1;
		int num3 = -1;
		getShowDataIDsByPos(pos, newDataIDs, out num2, out num3);
		// The range should cover viewportCol or viewportCol + 1 columns, the larger when the
		// window straddles column edges.
		SandyDebug.Assert(num3 - num2 == viewportCol || num3 - num2 == viewportCol - 1, "SandyScrollContainerBaseH scroll error 0 !!!");
		SandyDebug.Assert(num2 != -1, "SandyScrollContainerBaseH scroll error 1 !!!");
		if (num2 != lastStartLine || lastEndLine != num3)
		{
			// A move of viewportCol + 1 or more columns rebinds every column from the pool start,
			// while shorter moves rebind only the changed columns.
			if (num2 < lastStartLine)
			{
				int num4 = lastStartLine - num2;
				if (num4 >= viewportCol + 1)
				{
					updateAll(num2, newDataIDs);
				}
				else
				{
					updateLeft(newDataIDs, num2, num3, num4);
				}
				sortByDataID(false);
			}
			else if (num3 > lastEndLine)
			{
				// Takes the larger edge move, since the start can move further than the end: 2..6
				// becoming 4..7 shifts 2 columns.
				int num5 = num3 - lastEndLine;
				if (num2 - lastStartLine > num5)
				{
					num5 = num2 - lastStartLine;
				}
				if (num5 >= viewportCol + 1)
				{
					updateAll(num2, newDataIDs);
				}
				else
				{
					updateRight(newDataIDs, num2, num3, num5);
				}
				sortByDataID(false);
			}
		}
		lastStartLine = num2;
		lastEndLine = num3;
	}
	
	protected void updateAll(int startLine, List<List<int>> newDataIDs)
	{
		for (int i = 0; i < newDataIDs.Count; i++)
		{
			List<int> newColIDs = getNewColData(i, newDataIDs);
			List<SandyItemRender> activeChildColData = getActiveChildColData(i);
			updateCol(startLine + i, newColIDs, activeChildColData);
		}
	}
	
	private void updateLeft(List<List<int>> newDataIDs, int startLine, int endLine, int moveCols)
	{
		// Counting from viewportCol + 1 picks the last moveCols pool columns, now past the right
		// edge. With viewportCol 4 and one column moved, pool column 4 goes to line startLine with
		// newDataIDs[0].
		int num = viewportCol + 1 - moveCols;
		for (int i = 0; i < moveCols; i++)
		{
			List<int> newColIDs = getNewColData(i, newDataIDs);
			SandyDebug.Assert(newColIDs != null, "updateLeft onScroll getNewColData failed !!!");
			int col = num + i;
			List<SandyItemRender> activeChildColData = getActiveChildColData(col);
			updateCol(startLine + i, newColIDs, activeChildColData);
		}
	}

	private void updateRight(List<List<int>> newDataIDs, int startLine, int endLine, int moveCols)
	{
		int index = newDataIDs.Count - moveCols;
		for (int i = 0; i < moveCols; i++)
		{
			int col = index + i;
			List<int> newColIDs = getNewColData(col, newDataIDs);
			SandyDebug.Assert(newColIDs != null, "updateRight onScroll getNewRowData failed !!!");
			List<SandyItemRender> activeChildColData = getActiveChildColData(i);
			updateCol(endLine - moveCols + 1 + i, newColIDs, activeChildColData);
		}
	}
	
	/// <summary>
	/// Works slot by slot down the column. A missing child with data is added and placed, a child
	/// without data is removed, a child with data is rebound and moved, and a slot with neither is
	/// left alone.
	/// </summary>
	protected void updateCol(int line, List<int> newColIDs, List<SandyItemRender> oldItems)
	{
		for (int i = 0; i < viewportRow; i++)
		{
			SandyItemRender sandyItemRender = null;
			if (i < oldItems.Count)
			{
				sandyItemRender = oldItems[i];
			}
			int num = -1;
			if (i < newColIDs.Count)
			{
				num = newColIDs[i];
			}
			if (sandyItemRender == null && num != -1)
			{
				int num2 = addItem(num, false, true);
				SandyDebug.Assert(num2 != -1, "updateCol onScroll addItem failed !!!");
				SandyItemRender sandyItemRender2 = findItem(num2);
				setItemPos(sandyItemRender2, i, line);
			}
			else if (sandyItemRender != null && num == -1)
			{
				bool flag = removeItem(sandyItemRender.activeID);
				SandyDebug.Assert(flag, "updateCol onScroll removeItem failed !!!");
			}
			else if (sandyItemRender != null && num != -1)
			{
				updateDataID(sandyItemRender.activeID, num, false, true);
				setItemPos(sandyItemRender, i, line);
			}
		}
	}
	
	private void getShowDataIDsByPos(float pos, List<List<int>> newDataIDs, out int startLine, out int endLine)
	{
		startLine = -1;
		endLine = -1;
		int viewWidth = getViewWidth();
		int num = totalScrollWidth - viewWidth;
		// Truncated offset into the content: content 1000 and view 300 at pos 0.5 give 350, so the
		// window runs from 350 to 650.
		int num2 = (int)(pos * num);
		int num3 = num2 + viewWidth;
		try
		{
			for (int i = 0; i < totalColNum; i++)
			{
				int num4 = i * itemWidth;
				int num5 = num4 + itemWidth;
				if (num5 >= num2)
				{
					if (num4 <= num3)
					{
						// Keeps columns that touch the window inclusively, except one ending
						// exactly at its left edge while pos is below 1. With itemWidth 100 and a
						// window of 300 to 600, columns 3 to 6 are kept and column 2 is not.
						if (!((double)pos < 1.0) || num5 != num2)
						{
							int num6 = i * viewportRow;
							List<int> list = null;
							for (int j = num6; j < num6 + viewportRow; j++)
							{
								if (j < dataProvider.Count)
								{
									if (list == null)
									{
										list = new List<int>();
									}
									int item = dataProvider[j];
									list.Add(item);
								}
							}
							if (list != null)
							{
								if (startLine == -1)
								{
									startLine = i;
								}
								newDataIDs.Add(list);
								endLine = i;
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}
	
	private List<SandyItemRender> getActiveChildColData(int col)
	{
		List<SandyItemRender> list = new List<SandyItemRender>();
		for (int i = 0; i < viewportRow; i++)
		{
			int num = col * viewportRow + i;
			if (num < _activeChildren.Count)
			{
				list.Add(_activeChildren[num]);
			}
		}
		return list;
	}

	private List<int> getNewColData(int col, List<List<int>> newDataIDs)
	{
		if (col < newDataIDs.Count)
		{
			return newDataIDs[col];
		}
		return null;
	}
	
	public void scrollToTop()
	{
		myAwake();
		// Horizontal normalized position 1 is the right end of the content; scrollToBottom's 0 is
		// the left end.
		scrollRect.horizontalNormalizedPosition = 1f;
	}
	
	public void scrollToBottom()
	{
		myAwake();
		scrollRect.horizontalNormalizedPosition = 0f;
	}
}
