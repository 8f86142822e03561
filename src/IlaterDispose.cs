/// <summary>
/// A resource whose disposal is deferred and checked once per frame by ResManager.resUpdate:
/// checkAdd sees every pending object each frame, checkDispose says whether it disposed now (it is
/// then dropped from the list), and disposeNow forces it, answering true when it did something.
/// </summary>
public interface IlaterDispose
{
    void checkAdd(int frame);

    bool checkDispose(int frame);

    bool disposeNow(int frame);
}
