using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;

public class SandyScrollRectSimple : ScrollRect
{
	private int m_numLaterUpdate = 0;
	protected override void Awake()
	{
		base.Awake();
		m_numLaterUpdate = Time.frameCount;
	}
	
	protected override void LateUpdate()
	{
		// Waits more than 10 frames after Awake, including when Awake was recorded at frame
		// 0.
		if(Time.frameCount - m_numLaterUpdate > 10 && m_numLaterUpdate >= 0)
		{
			base.LateUpdate();
		}
	}
}
