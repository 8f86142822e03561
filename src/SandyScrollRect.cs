/*
 * Adds two-finger pinch input and a delayed start to ScrollRect. Single-finger drags scroll as
 * usual, while two-finger moves report spacing changes to the target view as zoom steps.
 * ScrollRect's own LateUpdate waits more than ten frames after Start.
 */
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.Serialization;

public class SandyScrollRect : ScrollRect
{
	private int m_numLaterUpdate = 0;
	
	public SandyScrollView target;
	
	public float _zoomDeg = 0.05f;
	public float zoomDeg
	{
		get
		{
			return _zoomDeg;
		}
		set
		{
			_zoomDeg = value;
		}
	}
	
	private int touchNum = 0;
	private float scaleNum = 0;
	private float preX = 0; 
	private float preY = 0;
	protected override void Start()
	{
		base.Start();
		m_numLaterUpdate = Time.frameCount;
	}
	
	public override void OnBeginDrag(PointerEventData eventData)
	{
		// A second finger must not begin a scroll drag.
		if(Input.touchCount > 1)
		{
			return;
		}
		base.OnBeginDrag(eventData);
	}
	
	public override void OnDrag(PointerEventData eventData)
	{
		if(Input.touchCount > 1)
		{
			this.touchNum = Input.touchCount;
			return;
		}
		else if(Input.touchCount == 1 && touchNum >1)
		{
			// Back to one finger after a pinch, the drag is begun again from the current pointer
			// position.
			this.touchNum = Input.touchCount;
			base.OnBeginDrag(eventData);
			return;
		}
		base.OnDrag(eventData);
	}
	
	private void Update()
	{
		if (Input.touchCount == 2)
		{
			Touch oneFinger = Input.GetTouch(0);
			Touch towFinger = Input.GetTouch(1);

			Vector3 oneFingerPos = oneFinger.position;
			Vector3 towFingerPos = towFinger.position;

			float newX = Mathf.Abs(oneFingerPos.x - towFingerPos.x);
			float newY = Mathf.Abs(oneFingerPos.y - towFingerPos.y);

			if (towFinger.phase == TouchPhase.Began)
			{
				this.preX = newX;
				this.preY = newY;
				
			}
			else if (oneFinger.phase == TouchPhase.Moved && towFinger.phase == TouchPhase.Moved)
			{
				if(target != null)
				{
					RectTransform rectTransform = this.content;
					
					// Spacing is |dx| + |dy| between the fingers, and its change since the last
					// frame picks zoomAdd when positive, else zoomDel. Fingers 100 + 50 apart,
					// then 110 + 60, send 20.
					float offset = (newX+newY) - preX - preY;
					scaleNum += offset;
					if(offset > 0)
					{
						target.zoomAdd(offset);
						scaleNum = 0;
					}
					else
					{
						target.zoomDel(offset);
						scaleNum = 0;
					}
					
				}
			}
			
			this.preX = newX;
			this.preY = newY;
		}
		
	}
	
	protected override void LateUpdate()
	{
		// A Start at frame 100 lets the base LateUpdate run from frame 111 on.
		if(Time.frameCount - m_numLaterUpdate > 10)
		{
			base.LateUpdate();
		}
	}
}
