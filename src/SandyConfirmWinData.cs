/// <summary>
/// A confirm dialog: info text, an ok and a no button with their labels and callbacks (btnType 1
/// shows the ok button only). It opens the prefab SandyVer.res_v + "popwin/sh/confirmWin", whose
/// SandyConfirmWin shows it. A callback that returns false keeps the dialog open.
/// </summary>
public class SandyConfirmWinData : SandyPopupwinData
{
    public ConfirmWinCallback okBtnClickCall;
    public ConfirmWinCallback noBtnClickCall;
    public object okBtnArgs;
    public string info = string.Empty;
    public string okBtn_label = string.Empty;
    public string noBtn_label = string.Empty;
    //1:只有确定按钮 2:确定和取消
    public int btnType = 2;

    public SandyConfirmWinData()
    {
        isConfirm = true;
        popCls = "SandyConfirmWin";
        popSign = SandyVer.res_v + "popwin/sh/confirmWin";
    }
}
