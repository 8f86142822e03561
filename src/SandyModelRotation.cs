/*
 * Rotates targetModel about its Y axis while the pointer is held and moved sideways, and reports
 * taps on the model as ModelClientEvent. With UseRaycastHit, stage mouse-down and mouse-up app
 * events drive it. A press then starts only when a ray from SandyCore.popSceneCam hits a collider
 * whose name contains "body". Otherwise the onPress and onRelease overrides drive it. Both paths
 * share m_isPress and the press positions that rot reads when onMouseMove calls it.
 */
#pragma warning disable 1591
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Rotate an object smoothly as you drag a finger across it.
/// </summary>
public class SandyModelRotation : SandyShowCompBase
{
	public bool _bCameraHoveredCheck = false;

	public bool _UseRaycastHit = true;

	public bool _EnableRot = true;

	public bool bCameraHoveredCheck
	{
		get
		{
			return this._bCameraHoveredCheck;
		}
		set
		{
			this._bCameraHoveredCheck = value;
		}
	}

	public bool UseRaycastHit
	{
		get
		{
			return this._UseRaycastHit;
		}
		set
		{
			this._UseRaycastHit = value;
		}
	}

	public bool EnableRot
	{
		get
		{
			return this._EnableRot;
		}
		set
		{
			this._EnableRot = value;
		}
	}

	public GameObject targetModel;

	public Vector3 speed1 = new Vector3(0, 5, 0);
	public Vector3 speed2 = new Vector3(0, -5, 0);

	public bool dispatchClickModel = false;


	public void setRotObj(GameObject model)
	{
		if (this.isDispose)
		{
			return;
		}

		this.targetModel = model;

		if (this.targetModel == null)
		{
			// The tag combines the class name and this instance's ID, the same string used when
			// the handlers are added.
			this.removeAppEvent(SandyEventEnum.stageLeftMouseDownEvent, this.stageDownHandle,"SandyModelRotation" + this.GetInstanceID());
			this.removeAppEvent(SandyEventEnum.stageLeftMouseUpEvent, this.stageUpHandle, "SandyModelRotation" +  this.GetInstanceID());
		}
		else
		{
			this.listenerAppEvent(SandyEventEnum.stageLeftMouseDownEvent, this.stageDownHandle,"SandyModelRotation" + this.GetInstanceID());
			this.listenerAppEvent(SandyEventEnum.stageLeftMouseUpEvent, this.stageUpHandle, "SandyModelRotation" +  this.GetInstanceID());
			this._createEventDownUpOut();
		}
	}

	public void enabledStateMouseEvent(bool b)
	{

		if (b)
		{

			this.listenerAppEvent(SandyEventEnum.stageLeftMouseDownEvent, this.stageDownHandle,"SandyModelRotation" + this.GetInstanceID());
			this.listenerAppEvent(SandyEventEnum.stageLeftMouseUpEvent, this.stageUpHandle, "SandyModelRotation" +  this.GetInstanceID());

		}
		else
		{
			this.removeAppEvent(SandyEventEnum.stageLeftMouseDownEvent, this.stageDownHandle,"SandyModelRotation" + this.GetInstanceID());
			this.removeAppEvent(SandyEventEnum.stageLeftMouseUpEvent, this.stageUpHandle, "SandyModelRotation" +  this.GetInstanceID());
		}
	}



	public virtual void Start()
	{
		// Raycast mode disables any Image on this object and listens to stage mouse events
		// instead.
		if (this.UseRaycastHit)
		{
            Image img = this.GetComponent<Image>();

            if (img != null)
            {
                img.enabled = false;
            }
          

			this.listenerAppEvent(SandyEventEnum.stageLeftMouseDownEvent, this.stageDownHandle, "SandyModelRotation" + this.GetInstanceID());
			this.listenerAppEvent(SandyEventEnum.stageLeftMouseUpEvent, this.stageUpHandle, "SandyModelRotation" +  this.GetInstanceID());
		}
	}



    private bool child_dispose;

    public override void Dispose()
	{
        // The guard makes any later Dispose call return at once, without unregistering again.
        if (this.child_dispose)
        {
            return;
        }
        this.child_dispose = true;

		this.removeAppEvent(SandyEventEnum.stageLeftMouseDownEvent, this.stageDownHandle, "SandyModelRotation" +  this.GetInstanceID());
		this.removeAppEvent(SandyEventEnum.stageLeftMouseUpEvent, this.stageUpHandle, "SandyModelRotation" +  this.GetInstanceID());

		base.Dispose();
	}

	/// <summary>
	/// first is the pointer position rot last used and moves every step; first2 stays at the press
	/// point for tap checks; second2 is the release point.
	/// </summary>
	Vector3 first;
	Vector3 first2;
	Vector3 second2;
	Vector3 second;
	private bool m_isPress = false;

	private void stageDownHandle(SandyEvent e)
	{

		if (!this.UseRaycastHit)
		{
			return ;
		}

		// A press is ignored when the hover check is on and a UI object is hovered, or while
		// getTextureVisbile returns true.
		if (this.bCameraHoveredCheck)
		{
			if (UICamera.hoveredObject != null)
			{
				return;
			}
		}

		if (SandyPopupwinManager.Instance().getTextureVisbile())
		{
			return;
		}
		
		try
        {
			RaycastHit hit;
			if(Physics.Raycast(SandyCore.popSceneCam.ScreenPointToRay(Input.mousePosition), out hit, 1000, SandyCore.popSceneCam.cullingMask))
			{
				if (hit.collider != null)
				{

					// The collider name is sent for any hit, even one that does not start a
					// rotation.
					if (this.dispatchClickModel)
					{
						var m_rEvent = new SandyEvent(SandyEventEnum.ModelClientEvent, null);
						m_rEvent.data = hit.collider.name;
						this.sendAppEvent(m_rEvent);
					}

					// Only colliders whose name contains "body" start a drag.
					if (hit.collider.name.IndexOf("body") != -1)
					{

						this.m_isPress = true;
						first = Input.mousePosition;
						first2 = Input.mousePosition;
					}
				}
			}
		}
        catch(Exception)
        {

        }

	}


	private void stageUpHandle(SandyEvent e)
	{
		if (!this.UseRaycastHit)
		{
			return;
		}
        if (m_isPress)
        {
			m_isPress = false;
			second2 = Input.mousePosition;
			// The release counts as a tap if EqualsVector3 with tolerance 10 matches the press
			// point or the one-argument check passes; it then sends ModelClientEvent with no data.
			if (SandyMathUtils.EqualsVector3(first2, second2, 10f) || SandyMathUtils.EqualsVector3(second2))
			{
				var m_rEvent = new SandyEvent(SandyEventEnum.ModelClientEvent, null);
				this.sendAppEvent(m_rEvent);
			}
		}
		
	}

	protected override void onPress()
	{
		if (this.UseRaycastHit)
		{
			return;
		}
		if (SandyPopupwinManager.Instance().getTextureVisbile())
		{
			return;
		}
		// onMouseMove clears this once EqualsVector3 with tolerance 10 stops matching the press
		// point, so a drag is not also reported as a tap.
		this.m_mouseUpNeedSendEvent = true;	
		this.m_isPress = true;
		first = Input.mousePosition;
		first2 = Input.mousePosition;
	}

	private bool m_mouseUpNeedSendEvent = false;


	protected override void onRelease()
	{
		if (this.UseRaycastHit)
		{
			return;
		}

        m_isPress = false;
		second2 = Input.mousePosition;
		if (SandyMathUtils.EqualsVector3(first2, second2, 10f) || SandyMathUtils.EqualsVector3(second2))
		{
			if (this.m_mouseUpNeedSendEvent)
			{
				var m_rEvent = new SandyEvent(SandyEventEnum.ModelClientEvent, null);
				this.sendAppEvent(m_rEvent);
			}
		}
	}

	protected override void onMouseMove()
	{
		rot();

		if (this.UseRaycastHit)
		{
			return;
		}
		if (!SandyMathUtils.EqualsVector3(first2, Input.mousePosition, 10f))
		{
			this.m_mouseUpNeedSendEvent = false;
		}
	}


	/// <summary>
	/// Reports a click only when the last release matched as a tap and no movement cleared
	/// m_mouseUpNeedSendEvent.
	/// </summary>
	protected override bool onClickHandleImpl()
	{
		if (SandyMathUtils.EqualsVector3(first2, second2, 10f) || SandyMathUtils.EqualsVector3(second2))
		{
			if (this.m_mouseUpNeedSendEvent)
			{
				return true;
			}
		}
		return false;
	}

	public void Update()
	{
	}



	void rot()
	{
		if (!this.EnableRot)
		{
			return;
		}

		if (!m_isPress)
		{
			return;
		}

		if (this.targetModel == null)
		{
			return;
		}


		// Rotates by the negated horizontal delta. Moving 12 units right sets speed2.y to -12 and
		// turns -12 degrees about Y; moving 12 left turns +12.
		second = Input.mousePosition;
		float d = second.x - first.x;
		if (d > 0)
		{
			speed2.y = -d;
			this.targetModel.transform.Rotate(speed2);
		}
		else if (d < 0)
		{
			speed1.y = -d;
			this.targetModel.transform.Rotate(speed1);
		}

		// Advancing first makes each call apply only the new movement, not the total since the
		// press.
		first = second;
	}
}
