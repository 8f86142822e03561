/*
 * A list or grid item whose selection and value updates can run through callBindLuaFun or through
 * C#. While get_show_opt returns true, which it does unless overridden, show and hide keep the
 * GameObject active. Instead they toggle _show, park the item at (1002,1002,1002), restore the
 * cached position and change render alpha; otherwise the base show and hide run. Drags report to
 * an owning SandyScrollContainerBase and then snap back through resetPos. Two tween setups give a
 * slide-in and a rise-plus-fade, and Dispose stops them.
 */
#pragma warning disable 1591
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//Item首次创建都是处于隐藏状态，如果要想显示，必须调用show
//里面已经包含dragcomponent实现
public class SandyItemRender : SandyDragComponent, ISandyItemRender
{
    public int itemType = 1;

    public bool isSelect = false;

    public Transform infoContent;

    public int cellHeight;

	[HideInInspector]
	public bool selected;
	private string _itemRendererClassLua;

	private int _activeID = -1;
	private int _dataID = -1;
	public int row = -1;
	public int col = -1;
	/// <summary>
	/// Moves infoContent under this item and places it cellHeight below the item's origin. It stays
	/// visible only when isSelect is true, so calling this hides it for unselected items.
	/// </summary>
	public void showInfoConten()
    {
        if (this.infoContent != null)
        {
			this.infoContent.SetParent(this.transform,false);
            this.infoContent.localPosition = new Vector3(this.infoContent.localPosition.x, -this.cellHeight, this.infoContent.localPosition.z);
            this.infoContent.gameObject.SetActive(false);
            if (this.isSelect)
            {
                this.infoContent.gameObject.SetActive(this.isSelect);
            }
        }
    }

	public int activeID
	{
		set
		{
			this._activeID = value;
		}
		get
		{
			return this._activeID;
		}
	}

	public int dataID
	{
		set
		{
			this._dataID = value;
		}
		get
		{
			return this._dataID;
		}
	}

	/// <summary>
	/// When isFromLua is set, the bound setSelected function replaces the base behaviour instead of
	/// adding to it; selected is stored in both cases.
	/// </summary>
	public override void setSelected(bool b)
	{
		this.selected = b;
		if (this.isFromLua)
		{
			this.callBindLuaFun("setSelected", b);
		}
		else
		{
			base.setSelected(b);
		}
	}

	public virtual void setValue (object ob)
	{
		this.data = ob;
	}

	public void setValueByIndex(int data_id,int dataPid)
	{
		
		callBindLuaFun("setValueByIndex", data_id, dataPid);
		
	}

	public void setChatValueByIndex(int data_id, int dataPid)
	{
		callBindLuaFun("setChatValueByIndex", data_id, dataPid);
	}

    public virtual string getName()
    {
        return string.Empty;
    }

    public string itemRendererClassLua
	{
		set
		{
			this._itemRendererClassLua = value;
		}
		get
		{
			return this._itemRendererClassLua;
		}
	}


	protected override void onBeginDragImpl(PointerEventData ped)
	{
		if (this.owner != null)
		{
			var parent = this.owner as SandyScrollContainerBase;
			if (parent != null)
			{
				parent.dragBegin();
			}
		}
	}

	/// <summary>
	/// Snaps the item back only when it has an owner; resetPos then picks the action by owner type.
	/// </summary>
	protected override void onEndDragImpl(PointerEventData  ped)
	{
        if (this.owner != null)
        {
            var parent = this.owner as SandyScrollContainerBase;
            if (parent != null)
            {
                parent.dragEnd();
            }

            this.resetPos();
        }
	}

	/// <summary>
	/// A scroll container owner moves the item back to its row and col cell and re-sorts with
	/// false. Both stay -1 until assigned, which skips this step. Any other SandyContainerComponent
	/// owner only re-sorts, with true.
	/// </summary>
	public void resetPos()
	{
		var parent = this.owner as SandyScrollContainerBase;
		if (null != parent)
		{
			if (this.row != -1 && this.col != -1)
			{
				parent.setItemPos(this,this.row,this.col);
				parent.sortByDataID(false);
			}

		}
		else
		{
			var t_p = this.owner as SandyContainerComponent;
			if (null != t_p)
			{
				t_p.sortByDataID(true);
			}
		}
	}

	bool _show;

    protected virtual bool get_show_opt()
    {
        return true;
    }


	/// <summary>
	/// In the position-parking mode, an inactive GameObject counts as hidden even while _show is
	/// still true.
	/// </summary>
	public override bool isShow()
    {
        if (!this.get_show_opt())
        {
            return base.isShow();
        }

		if (!this.gameObject.activeSelf)
		{
			return false;
		}
		return this._show;
    }

	/// <summary>
	/// A z of 1002 means nothing is cached, so show leaves localPosition alone until hide has
	/// stored a position.
	/// </summary>
	Vector3 _cachePos = new Vector3(1002,1002,1002);

	public void setCachePos(Vector3 pos)
	{
		_cachePos = pos;
	}

    public override void show(bool isFirst = false)
    {
        if (!this.get_show_opt())
        {
            base.show(isFirst);
            return;
        }

		// Activation comes before the _show early return, so show also reactivates a deactivated
		// item that was never hidden.
		if(!this.gameObject.activeSelf)
		{
			this.gameObject.SetActive(true);
		}
		if (this._show)
		{
			return;
		}
		this._show = true;
		if (this._cachePos.z != 1002.0f)
		{
			this.transform.localPosition = this._cachePos;
		}
        this.showRenderAlpha();
    }

    public override void hide()
    {
        if (!this.get_show_opt())
        {
            base.hide();
            return;
        }
		if (!this._show)
		{
			return;
		}
		this._show = false;
		this._cachePos = this.transform.localPosition;
		this.transform.localPosition = new Vector3(1002,1002,1002);
        this.hideRenderAlpha();
    }

	/// <summary>
	/// Same as hide but without the _show check, so it also parks an item that was never shown.
	/// </summary>
	private void _forceHide()
	{
		if (!this.get_show_opt())
		{
			base.hide();
			return;
		}
		this._show = false;
		this._cachePos = this.transform.localPosition;
		this.transform.localPosition = new Vector3(1002, 1002, 1002);
		this.hideRenderAlpha();
	}

	private bool m_alreadyRefreshHeight = false;

	public bool alreadyRefreshHeight
	{
		set
		{
			this.m_alreadyRefreshHeight = value;
		}
		get
		{
			return this.m_alreadyRefreshHeight;
		}
	}

	private TweenPosition m_anim1TweenPosition = null;

	/// <summary>
	/// Slides from dist units to the left back to the current position over 0.3 s. It plays only on
	/// the first call, because the tween is created once and kept.
	/// </summary>
	public void playTweenAnim1(int dist)
	{
		if (null == this.m_anim1TweenPosition)
		{
			var from_pos = new Vector3(this.rectTransform.localPosition.x - dist, this.rectTransform.localPosition.y, this.rectTransform.localPosition.z);
			var to_pos = new Vector3(this.rectTransform.localPosition.x , this.rectTransform.localPosition.y, this.rectTransform.localPosition.z);
			this.m_anim1TweenPosition = TweenPosition.Begin(this.gameObject, 0.3f, to_pos);
			this.m_anim1TweenPosition.from = from_pos;
			this.m_anim1TweenPosition.to = to_pos;
			this.m_anim1TweenPosition.duration = 0.3f;
			this.m_anim1TweenPosition.PlayForward();
		}
	}

	private SandyPanel m_anim2Panel = null;
	private TweenPosition m_anim2TweenPosition = null;
	private TweenAlpha m_anim2TweenAlpha = null;

	/// <summary>
	/// Builds, without playing them, a 0.2 s rise from 50 units below and a 0.3 s fade from 0 to 1.
	/// It adds a SandyPanel if none exists, then force-hides so the item waits out of view.
	/// </summary>
	public void readyPlayTweenAnim2()
	{
		if (null == this.m_anim2Panel)
		{
			this.m_anim2Panel = this.GetComponent<SandyPanel>();
		}

		if (null == this.m_anim2Panel)
		{
			this.m_anim2Panel = this.gameObject.AddComponent<SandyPanel>();
		}

		if (null == this.m_anim2TweenPosition)
		{
			var from_pos = new Vector3(this.rectTransform.localPosition.x, this.rectTransform.localPosition.y - 50, this.rectTransform.localPosition.z);
			var to_pos = new Vector3(this.rectTransform.localPosition.x, this.rectTransform.localPosition.y, this.rectTransform.localPosition.z);
			this.m_anim2TweenPosition = TweenPosition.Begin(this.gameObject, 0.2f, to_pos);
			this.m_anim2TweenPosition.from = from_pos;
			this.m_anim2TweenPosition.to = to_pos;
			this.m_anim2TweenPosition.duration = 0.2f;
			this.m_anim2TweenPosition.enabled = false;
		}

		if (null == this.m_anim2TweenAlpha)
		{
			this.m_anim2TweenAlpha = TweenAlpha.Begin(this.gameObject, 0.3f, 1);
			this.m_anim2TweenAlpha.from = 0;
			this.m_anim2TweenAlpha.to = 1;
			this.m_anim2TweenAlpha.duration = 0.3f;
			this.m_anim2TweenAlpha.enabled = false;
		}

		this._forceHide();
	}

	public void playTweenAnim2()
	{
		// show restores the position cached by the force-hide before the tweens start.
		this.show(false);

		if (null != this.m_anim2TweenPosition)
		{
			this.m_anim2TweenPosition.PlayForward();
		}

		if (null != this.m_anim2TweenAlpha)
		{
			this.m_anim2TweenAlpha.PlayForward();
		}
	}

	/// <summary>
	/// Disabling the tweens freezes them wherever they are. If the fade tween exists, the panel
	/// alpha is set back to 1 so an interrupted fade does not leave the item transparent.
	/// </summary>
	public void stopTweenAnim()
	{
		if (null != this.m_anim1TweenPosition)
		{
			this.m_anim1TweenPosition.enabled = false;
		}
		if (null != this.m_anim2TweenPosition)
		{
			this.m_anim2TweenPosition.enabled = false;
		}

		if (null != this.m_anim2TweenAlpha)
		{
			this.m_anim2TweenAlpha.enabled = false;

			if (null != this.m_anim2Panel)
			{
				this.m_anim2Panel.alpha = 1;
			}
		}
	}


    private bool child_dispose;

    /// <summary>
    /// child_dispose makes this override run once; stopTweenAnim is skipped if the base already
    /// reports isDispose.
    /// </summary>
    public override void Dispose()
	{
        if (this.child_dispose)
        {
            return;
        }
        this.child_dispose = true;

		if (this.isDispose)
		{
			return;
		}

		this.stopTweenAnim();

		base.Dispose();
	}

	GameObject ISandyItemRender.gameObject
	{
		get
		{
			return this.gameObject;
		}
	}
}
