/// <summary>
/// The click layer of the UI root. startLoad is called when the game is entered (Loading.enterGame):
/// clicks are taken from then on (SandyInputManager._buttonClick).
/// </summary>
public class SandyClickUI : SandyMonoBehaviour
{
    public static SandyClickUI instance;

    public bool loaded = false;

    void Awake()
    {
        instance = this;
    }

    public void startLoad()
    {
        loaded = true;
        SandyInputManager._buttonClick = true;
    }

    public override void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
        base.OnDestroy();
    }
}
