using System.Collections;

/// <summary>
/// What SandyPopupwinManager.openPopupwin needs to open a popup: the prefab (popSign), the class
/// and resource scene name (popCls), the atlases to load first (popAtlas) and the setup callback
/// or Lua data proxy. popSignTot tells open popups apart: the sign plus popTot, which a confirm
/// dialog gets from its popId so that several can be open at once.
/// </summary>
public class SandyPopupwinData
{
    public delegate bool ConfirmWinCallback(object obj);

    public string popCls = string.Empty;
    public string popSign = string.Empty;
    public int popTot = 0;
    public int popId = 0;
    public bool isConfirm = false;
    //放在确认框容器中, 显示在普通弹窗之上
    public bool isTop = false;
    //先加载的图集地址
    public ArrayList popAtlas = new ArrayList();
    public int loadingPopAtlas = 0;
    public bool forceUserResouces = false;
    public bool checkURLBool = true;
    public ResTempData.DataCallback dataCallback;
    public int dataProxyId = 0;
    //打开时的帧数
    public int startTime = 0;
    public int sortOrder = 0;
    public bool showNPC = false;
    public object data;
    public object data2;

    public string popSignTot
    {
        get
        {
            return popSign + "_" + popTot;
        }
    }
}
