/*
 * Base for worker objects. It holds the Thread, a kill flag and a log queue, and trace posts
 * formatted messages to that queue.
 */
using System.Threading;

public class ThreadBase : IRequestMessage, IRequestMessageQueue
{
    public RequestMessageQueue logCall;

    public Thread thread = null;
    protected bool killed = false;

	public ThreadBase()
	{
	}

    protected void trace(params object[] args)
    {
        string str = string.Empty;
        for (int i = 0; i < args.Length; i++)
        {
            // Each argument is followed by " / ", e.g. trace("a", 1) gives "a / 1 / ".
            str = str + args[i] + " / ";
        }
        if (logCall != null)
        {
            logCall.push(new RequestMessage(this, str));
        }
    }

    public virtual void killThread()
    {
        // Repeated kills return early.
        if (killed) return;
        killed = true;
        try
        {
            if (thread != null)
            {
                thread.Abort();
            }
            thread = null;
        }
        catch (System.Exception)
        {
            trace("kill Thread error");
        }
        
        thread = null;
    }
}
