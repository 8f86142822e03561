/*
 * A MonoBehaviour base for UI components that sends event listener adds and removes to a
 * SandyComponent when a subclass supplies one through comp, and otherwise to the inherited
 * RalreLinMonoBehaviour handling. The comp getter here returns null, so unless a subclass
 * overrides it, all four add and remove overloads fall through to base.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class RalreLinComponent : RalreLinMonoBehaviour
{
    public int width;
    public int height;
    /// <summary>
    /// Subclasses override this to redirect listeners; it is read on every add and remove, so a
    /// subclass that returns different objects over time splits listeners between them.
    /// </summary>
    public virtual SandyComponent comp
    {
        get { return null; }
    }
    [HideInInspector]
    public SandyPanel panel;
    /// <summary>
    /// Returns early once panel is set, so GetComponent runs only until a SandyPanel is found; if
    /// none exists, panel stays null and the lookup repeats on the next call.
    /// </summary>
    protected void getGameObjectInfo()
    {
        if (panel != null)
        {
            return;
        }
        panel = gameObject.GetComponent<SandyPanel>();
    }

    public override void addEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (comp != null)
        {
            comp.addEventListener(evtName, callback, sign);
        }
        else
        {
            base.addEventListener(evtName, callback, sign);
        }
    }

    public override void addEventListener(string evtName, int callback, string sign = "")
    {
        if (comp != null)
        {
            comp.addEventListener(evtName, callback, sign);
        }
        else
        {
            base.addEventListener(evtName, callback, sign);
        }
    }
    
    public override void removeEventListener(string evtName, SandyEvent.EventCallback callback, string sign = "")
    {
        if (comp != null)
        {
            comp.removeEventListener(evtName, callback, sign);
        }
        else
        {
            base.removeEventListener(evtName, callback, sign);
        }
    }


    public override void removeEventListener(string evtName, int callback, string sign = "")
    {
        if (comp != null)
        {
            comp.removeEventListener(evtName, callback, sign);
        }
        else
        {
            base.removeEventListener(evtName, callback, sign);
        }
    }
}
