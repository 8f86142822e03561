/*
 * Runs one-time startup wiring. init feeds the server code lists to ServerCodeCollection,
 * registers the event commands and publishes the locator on SandyCore.instance. Subclasses supply
 * the data by overriding the virtual getters, whose defaults return null or false.
 */
using System.Collections;

public class SandyModelLocator
{
    /// <summary>
    /// Static, so only the first init of any instance or subclass does anything.
    /// </summary>
    private static bool inited = false;
    public SandyModelLocator()
    {
    }

    public void init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        SandyDebug.Log(new object[]
        {
            "SandyModelLocator inited"
        });
        ServerCodeCollection.initServerInterface(this.getServerCode());
        ServerCodeCollection.initParserServerCode(this.getParserServerCode());
        this.registerEventCommand();
        SandyCore.instance.modelLocator = this;
    }

    public virtual bool ecrypt
    {
        get
        {
            return false;
        }
    }

    protected virtual ArrayList getServerCode()
    {
        return null;
    }

    protected virtual ArrayList getParserServerCode()
    {
        return null;
    }

    public virtual SandyCommand getReceiveSocketDataCommand()
    {
        return null;
    }

    /// <summary>
    /// Each entry must be a SandyCommand. The as-cast yields null for anything else, and the
    /// following getEvent call then throws.
    /// </summary>
    protected virtual void registerEventCommand()
    {
        ArrayList ls = this.getEventCommands();
        if (ls !=null)
        {
            for (int i = 0; i < ls.Count; i++)
            {
                SandyCommand cmd = (ls[i] as SandyCommand);
                SandyCommand.registerEventCommand(cmd.getEvent(), cmd);
            }
        }
    }

    protected virtual ArrayList getEventCommands()
    {
        return null;
    }
}
