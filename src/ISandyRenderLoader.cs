/// <summary>
/// A component that SandyRenderLoader loads in turn: it starts its load when asked and sends
/// onCompleteEvent when done.
/// </summary>
public interface ISandyRenderLoader
{
    void startLoadInQueue();
    void removeLoadInQueue();
}
