using UnityEngine;

/// <summary>
/// Base of the components that follow a press on themselves: after _createEventDownUpOut, a press
/// calls onPress, moves while pressed call onMouseMove, and the release (or the pointer leaving
/// during the press) calls onRelease once.
/// </summary>
public class SandyShowCompBase : SandyComponent
{
    private bool _eventDownUpOut = false;
    private bool _pressed = false;

    /// <summary>
    /// Hooks down, up, move and out once; later calls do nothing.
    /// </summary>
    protected void _createEventDownUpOut()
    {
        if (this._eventDownUpOut)
        {
            return;
        }
        this._eventDownUpOut = true;
        this.addEventListener(SandyEventEnum.onMouseDownEvent, this._onShowCompDown);
        this.addEventListener(SandyEventEnum.onMouseUpEvent, this._onShowCompUp);
        this.addEventListener(SandyEventEnum.touchMoveEvent, this._onShowCompMove);
        this.addEventListener(SandyEventEnum.OnMouseOutEvent, this._onShowCompUp);
    }

    private void _onShowCompDown(SandyEvent e)
    {
        this._pressed = true;
        this.onPress();
    }

    private void _onShowCompUp(SandyEvent e)
    {
        if (!this._pressed)
        {
            return;
        }
        this._pressed = false;
        this.onRelease();
    }

    private void _onShowCompMove(SandyEvent e)
    {
        if (!this._pressed)
        {
            return;
        }
        this.onMouseMove();
    }

    //按下
    protected virtual void onPress()
    {
    }

    //松开
    protected virtual void onRelease()
    {
    }

    //按下时移动
    protected virtual void onMouseMove()
    {
    }

    private bool showComp_dispose = false;
    public override void Dispose()
    {
        if (this.showComp_dispose)
        {
            return;
        }
        this.showComp_dispose = true;
        if (this._eventDownUpOut)
        {
            this.removeEventListener(SandyEventEnum.onMouseDownEvent, this._onShowCompDown);
            this.removeEventListener(SandyEventEnum.onMouseUpEvent, this._onShowCompUp);
            this.removeEventListener(SandyEventEnum.touchMoveEvent, this._onShowCompMove);
            this.removeEventListener(SandyEventEnum.OnMouseOutEvent, this._onShowCompUp);
        }
        base.Dispose();
    }
}
