/*
 * Runs a one-row horizontal scroll list whose items shrink and sink by their horizontal distance
 * from the container's origin. initChildRect places each item, fills itemRect and records the
 * shared baseline in oldPosY. changeScale reads both, and runs after initChildRect and after every
 * scroll.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SandyHBoxExtendScroll : SandyScrollContainerBaseH
{
	public float posY = 0f;
	
	private float oldPosY = 0f;
	
	private List<RectTransform> itemRect = new List<RectTransform>();
	
	public float scaleVuale = 1f;
	
	protected override void createSelectWarpMode()
	{
		selectWrap = new SandySelectWarpScroll(this);
	}
	
	protected override void initView()
	{
		viewportRow = 1;
		base.initView();
	}
	
	protected override void initChildRect()
	{
		base.initChildRect();
		itemRect.Clear();
		for (int i = 0; i < _activeChildren.Count; i++)
		{
			SandyItemRender sandyItemRender = _activeChildren[i];
			RectTransform component = sandyItemRender.GetComponent<RectTransform>();
			itemRect.Add(component);
			component.anchorMin = new Vector2(0f, 1f);
			component.anchorMax = new Vector2(0f, 1f);
			component.pivot = new Vector2(0.5f, 0.5f);
			component.sizeDelta = new Vector2(itemWidth, itemHeight);
			// With viewportRow 1, col is always 0, so setItemPos gets row 0 and column dataID:
			// dataID 3 with itemWidth 100 lands at x 350.
			int row = sandyItemRender.dataID / viewportRow;
			int col = sandyItemRender.dataID % viewportRow;
			setItemPos(sandyItemRender, col, row);
			oldPosY = sandyItemRender.transform.localPosition.y;
		}
		changeScale();
	}

	public override void setItemPos(SandyItemRender item, int row, int col)
	{
		Vector3 localPosition = item.transform.localPosition;
		localPosition.y = -row * itemHeight - item.rectTransform.pivot.y * itemHeight;
		localPosition.x = col * itemWidth + item.rectTransform.pivot.x * itemWidth;
		item.transform.localPosition = localPosition;
		item.row = row;
		item.col = col;
	}
	
	protected void changeScale()
	{
		int count = itemRect.Count;
		for (int i = 0; i < count; i++)
		{
			if (itemRect[i] != null)
			{
				// Scale falls linearly from 1 at the origin to a floor of scaleVuale at
				// (viewportCol - 1) / 2 item widths. For example, itemWidth 100, viewportCol 5 and
				// scaleVuale 0.6 give num -500, so x 100 scales to 0.8.
				float num = itemWidth * ((viewportCol - 1) / 2) / (scaleVuale - 1f);
				float num2 = 1f - Mathf.Abs(base.transform.InverseTransformPoint(itemRect[i].transform.position).x / num);
				if (num2 <= scaleVuale)
				{
					num2 = scaleVuale;
				}
				itemRect[i].transform.localScale = new Vector3(num2, num2, num2);

				// Lowers an item by up to posY at the origin, easing to nothing one item width
				// away: posY 20, x 50 and itemWidth 100 give -10.
				float num3 = Mathf.Abs(base.transform.InverseTransformPoint(itemRect[i].transform.position).x / itemWidth) * posY - posY;
				if (num3 >= 0f)
				{
					num3 = 0f;
				}
				Vector3 localPosition = itemRect[i].transform.localPosition;
				itemRect[i].transform.localPosition = new Vector3(localPosition.x, oldPosY + num3, localPosition.z);
			}
		}
	}
	
	protected override void onScroll(bool bNeedSendQueryEvent = false)
	{
		if (isDispose)
		{
			return;
		}
		base.onScroll(bNeedSendQueryEvent);
		changeScale();
	}
}
