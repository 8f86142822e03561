/*
 * Runs the vertical form of the recycling grid: data fills rows left to right, and the content is
 * viewportCol items wide and as tall as its rows. Each onScroll maps the flipped vertical position
 * to a visible row range and rebinds pool rows from the far side. lastStartLine, lastEndLine and
 * oldScrollPos carry state between scroll passes, and sortByDataID runs after every rebind.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;

public class SandyScrollContainerBaseV : SandyScrollContainerBase
{
	protected int totalRowNum = 1;
	protected int totalScrollHeight = 1;
	
	protected override bool isVertical()
	{
		return true;
	}
	
	protected override void initView()
	{
		base.initView();
		scrollRect.horizontal = false;
		scrollRect.vertical = true;
	}
	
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
			// Each active child counts as a column, up to viewportCol: 3 children in a 5-column
			// grid fit 3 item widths, and none keeps one width.
			num2 = num;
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
		// Ceiling of data count over columns: 10 items in 4 columns give 3 rows.
		totalRowNum = dataProvider.Count / viewportCol;
		if (dataProvider.Count % viewportCol > 0)
		{
			totalRowNum++;
		}
		lastStartLine = 0;
		int num = _activeChildren.Count - 1;
		lastEndLine = num / viewportCol;
		totalScrollHeight = itemHeight * totalRowNum;
		component.sizeDelta = new Vector2(viewportCol * itemWidth, totalScrollHeight);
	}
	
	protected override void initChildRect()
	{
		base.initChildRect();
		for (int i = 0; i < _activeChildren.Count; i++)
		{
			SandyItemRender sandyItemRender = _activeChildren[i];
			// Row-major: with viewportCol 4, dataID 6 sits in row 1, column 2.
			int row = sandyItemRender.dataID / viewportCol;
			int col = sandyItemRender.dataID % viewportCol;
			setItemPos(sandyItemRender, row, col);
		}
	}
	
	protected override void onScroll(bool bNeedSendQueryEvent = false)
	{
		base.onScroll(bNeedSendQueryEvent);
		float num = scrollRect.verticalNormalizedPosition;
		// Moving down below 0.5 queries with true, and moving up to 0.8 or more queries with
		// false. An unchanged position passes both direction tests, so only the thresholds decide.
		if (num <= oldScrollPos && num < 0.5f && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendQueryDataEvent(true);
		}
		else if (num >= oldScrollPos && num >= 0.8f && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendQueryDataEvent(false);
		}
		if (num <= oldScrollPos && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendOnScrollEvent(true);
		}
		else if (num >= oldScrollPos && bNeedSendQueryEvent && bCanSendQueryEvent)
		{
			sendOnScrollEvent(false);
		}
		if (bCanSendQueryEvent)
		{
			oldScrollPos = num;
		}
		if (totalScrollHeight <= viewHeight)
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
		// The vertical normalized position is 1 at the top, so flipping it gives the offset from
		// the top: 0.25 becomes 0.75.
		float pos = 1f - num;
		List<List<int>> newDataIDs = new List<List<int>>();
		int num2 = -1;
		int num3 = -1;
		getShowDataIDsByPos(pos, newDataIDs, out num2, out num3);
		// Here the range is counted in rows: viewportRow or viewportRow + 1 of them.
		SandyDebug.Assert(num3 - num2 == viewportRow || num3 - num2 == viewportRow - 1, "SandyScrollContainerBaseV scroll error 0 !!!");
		SandyDebug.Assert(num2 != -1, "SandyScrollContainerBaseV scroll error !!!");
		if (num2 != lastStartLine || lastEndLine != num3)
		{
			if (num2 < lastStartLine)
			{
				// A move of viewportRow + 1 or more rows rebinds every row from the pool start,
				// while shorter moves rebind only the changed rows.
				int num4 = lastStartLine - num2;
				if (num4 >= viewportRow + 1)
				{
					updateAll(num2, newDataIDs);
				}
				else
				{
					updateUp(newDataIDs, num2, num3, num4);
				}
				sortByDataID(false);
			}
			else if (num3 > lastEndLine)
			{
				// Takes the larger edge move, as the start can move further than the end when the
				// range narrows by a row.
				int num5 = num3 - lastEndLine;
				if (num2 - lastStartLine > num5)
				{
					num5 = num2 - lastStartLine;
				}
				if (num5 >= viewportRow + 1)
				{
					updateAll(num2, newDataIDs);
				}
				else
				{
					updateDown(newDataIDs, num2, num3, num5);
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
			List<int> newRowIDs = getNewRowData(i, newDataIDs);
			List<SandyItemRender> activeChildRowData = getActiveChildRowData(i);
			updateRow(startLine + i, newRowIDs, activeChildRowData);
		}
	}
	
	private void updateUp(List<List<int>> newDataIDs, int startLine, int endLine, int moveRows)
	{
		// Counting from viewportRow + 1 picks the last moveRows pool rows, now below the view.
		// With viewportRow 5 and two rows moved, pool rows 4 and 5 go to lines startLine and
		// startLine + 1.
		int num = viewportRow + 1 - moveRows;
		for (int i = 0; i < moveRows; i++)
		{
			List<int> newRowIDs = getNewRowData(i, newDataIDs);
			SandyDebug.Assert(newRowIDs != null, "updateUp onScroll getNewRowData failed !!!");
			int row = num + i;
			List<SandyItemRender> activeChildRowData = getActiveChildRowData(row);
			updateRow(startLine + i, newRowIDs, activeChildRowData);
		}
	}
	
	private void updateDown(List<List<int>> newDataIDs, int startLine, int endLine, int moveRows)
	{
		int index = newDataIDs.Count - moveRows;
		for (int i = 0; i < moveRows; i++)
		{
			int row = index + i;
			List<int> newRowIDs = getNewRowData(row, newDataIDs);
			SandyDebug.Assert(newRowIDs != null, "updateDown onScroll getNewRowData failed !!!");
			List<SandyItemRender> activeChildRowData = getActiveChildRowData(i);
			updateRow(endLine - moveRows + 1 + i, newRowIDs, activeChildRowData);
		}
	}
	
	/// <summary>
	/// Slots run left to right across the row, and setItemPos gets line as the row and the slot as
	/// the column.
	/// </summary>
	protected void updateRow(int line, List<int> newRowIDs, List<SandyItemRender> oldItems)
	{
		for (int i = 0; i < viewportCol; i++)
		{
			SandyItemRender sandyItemRender = null;
			if (i < oldItems.Count)
			{
				sandyItemRender = oldItems[i];
			}
			int num = -1;
			if (i < newRowIDs.Count)
			{
				num = newRowIDs[i];
			}
			if (sandyItemRender == null && num != -1)
			{
				int num2 = addItem(num, false, true);
				SandyDebug.Assert(num2 != -1, "updateRow onScroll addItem failed !!!");
				SandyItemRender sandyItemRender2 = findItem(num2);
				setItemPos(sandyItemRender2, line, i);
			}
			else if (sandyItemRender != null && num == -1)
			{
				bool flag = removeItem(sandyItemRender.activeID);
				SandyDebug.Assert(flag, "updateRow onScroll removeItem failed !!!");
			}
			else if (sandyItemRender != null && num != -1)
			{
				updateDataID(sandyItemRender.activeID, num, false, true);
				setItemPos(sandyItemRender, line, i);
			}
		}
	}
	
	private void getShowDataIDsByPos(float pos, List<List<int>> newDataIDs, out int startLine, out int endLine)
	{
		startLine = -1;
		endLine = -1;
		int viewHeight = getViewHeight();
		int num = totalScrollHeight - viewHeight;
		// Truncated offset from the top: content 1200 and view 400 at pos 0.25 give 200, so the
		// window runs from 200 to 600.
		int num2 = (int)(pos * num);
		int num3 = num2 + viewHeight;
		try
		{
			for (int i = 0; i < totalRowNum; i++)
			{
				int num4 = i * itemHeight;
				int num5 = num4 + itemHeight;
				if (num5 >= num2)
				{
					if (num4 <= num3)
					{
						// Keeps rows that touch the window inclusively, except one ending exactly
						// at its top edge while pos is below 1. With itemHeight 100 and a window
						// of 200 to 600, rows 2 to 6 are kept but row 1 is not.
						if (!((double)pos < 1.0) || num5 != num2)
						{
							int num6 = i * viewportCol;
							List<int> list = null;
							for (int j = num6; j < num6 + viewportCol; j++)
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
								newDataIDs.Add(list);
								if (startLine == -1)
								{
									startLine = i;
								}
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
	
	private List<SandyItemRender> getActiveChildRowData(int row)
	{
		List<SandyItemRender> list = new List<SandyItemRender>();
		for (int i = 0; i < viewportCol; i++)
		{
			int num = row * viewportCol + i;
			if (num < _activeChildren.Count)
			{
				list.Add(_activeChildren[num]);
			}
		}
		return list;
	}
	
	private List<int> getNewRowData(int row, List<List<int>> newDataIDs)
	{
		if (row < newDataIDs.Count)
		{
			return newDataIDs[row];
		}
		return null;
	}
	
	public void scrollToTop()
	{
		myAwake();
		// The vertical normalized position is 1 at the top of the content and 0 at the bottom.
		scrollRect.verticalNormalizedPosition = 1f;
	}
	
	public void scrollToBottom()
	{
		myAwake();
		scrollRect.verticalNormalizedPosition = 0f;
	}
}
