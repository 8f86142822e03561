/*
 * Wiring happens once, in myAwake: it finds the popup and the named children, hooks both click
 * handlers, then fills the texts from the data. The data is read again from the popup's popData on
 * each refresh and each click, so it is never kept here. A click handler runs the button's
 * callback, then asks the popup manager to close the dialog.
 */
using UnityEngine;

/// <summary>
/// Shows the SandyConfirmWinData of the confirm popup it sits on: "txtInfo" gets info, the
/// buttons "btnOK" and "btnNo" get their labels ("btnNo" is hidden for btnType 1). A click runs the
/// button's callback; unless that returns false the dialog then closes.
/// </summary>
public class SandyConfirmWin : SandyComponent
{
    private SandyPopupwin popwin;
    private SandyText txtInfo;
    private SandyButton btnOK;
    private SandyButton btnNo;

    /// <summary>
    /// The _myAwake guard makes repeated calls do nothing, so the wiring and first fill happen
    /// once.
    /// </summary>
    public virtual void Start()
    {
        myAwake();
    }

    protected override void myAwake()
    {
        if (_myAwake)
        {
            return;
        }
        base.myAwake();

        // The popup must be found before reflash below, since getData reads popData from it;
        // without a SandyPopupwin nothing is filled.
        popwin = this.GetComponent<SandyPopupwin>();
        txtInfo = findChild<SandyText>("txtInfo");
        btnOK = findChild<SandyButton>("btnOK");
        btnNo = findChild<SandyButton>("btnNo");
        if (btnOK != null)
        {
            btnOK.addEventListener(SandyEventEnum.onClickEvent, onOkClick);
        }
        if (btnNo != null)
        {
            btnNo.addEventListener(SandyEventEnum.onClickEvent, onNoClick);
        }
        reflash();
    }

    /// <summary>
    /// Looks up a direct child by that name; null when it is missing, and each caller checks for
    /// that.
    /// </summary>
    private T findChild<T>(string nm) where T : Component
    {
        Transform t = this.transform.Find(nm);
        if (t == null)
        {
            return null;
        }
        return t.GetComponent<T>();
    }

    private SandyConfirmWinData getData()
    {
        if (popwin == null)
        {
            return null;
        }
        return popwin.popData as SandyConfirmWinData;
    }

    /// <summary>
    /// Writes the data into the texts and buttons.
    /// </summary>
    public void reflash()
    {
        SandyConfirmWinData d = getData();
        if (d == null)
        {
            return;
        }
        if (txtInfo != null)
        {
            txtInfo.text = d.info;
        }
        // An empty label keeps the prefab's own button text.
        if (btnOK != null && !string.IsNullOrEmpty(d.okBtn_label))
        {
            btnOK.label = d.okBtn_label;
        }
        if (btnNo != null)
        {
            if (!string.IsNullOrEmpty(d.noBtn_label))
            {
                btnNo.label = d.noBtn_label;
            }
            // Any btnType other than 1, such as the default 2, keeps the no button shown.
            btnNo.gameObject.SetActive(d.btnType != 1);
        }
    }

    private void onOkClick(SandyEvent e)
    {
        SandyConfirmWinData d = getData();
        if (d == null)
        {
            return;
        }
        // A null callback closes at once; a callback returning false leaves the dialog open.
        if (d.okBtnClickCall != null && !d.okBtnClickCall(d.okBtnArgs))
        {
            return;
        }
        close(d);
    }

    private void onNoClick(SandyEvent e)
    {
        SandyConfirmWinData d = getData();
        if (d == null)
        {
            return;
        }
        // The no callback always gets null, never okBtnArgs.
        if (d.noBtnClickCall != null && !d.noBtnClickCall(null))
        {
            return;
        }
        close(d);
    }

    private void close(SandyConfirmWinData d)
    {
        SandyPopupwinManager.Instance().closePopupwin(d.popSignTot);
    }
}
