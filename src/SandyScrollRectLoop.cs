/*
 * Resets the position ScrollRect measures the current drag from, then refreshes its
 * previous-position data.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.Serialization;

public class SandyScrollRectLoop : ScrollRect
{
	public void setContentStartPosition(Vector2 v)
	{
		m_ContentStartPosition = v;
		UpdatePrevData();
	}
}
