/*
 * Pairs a vertical menu container with a text-only item renderer; each bound value becomes the
 * row's label and also its name.
 */
using UnityEngine;

/// <summary>
/// Vertical menu whose items are built as DortaviaMenuItem.
/// </summary>
public class DortaviaMenu : DortaviaVBox
{
    public DortaviaMenu() : base()
    {
    }

    protected override string itemRendererClass { get { return "DortaviaMenuItem"; } }
}

public class DortaviaMenuItem : SandyItemRender
{
    private UnityEngine.UI.Text _labelComp;
    private string _label;

    public DortaviaMenuItem()
        : base()
    {
    }

    protected override void myAwake()
    {
        // The guard stops the label lookup from repeating when Start calls myAwake again.
        if (_myAwake)
        {
            return;
        }

        base.myAwake();

        if (_labelComp == null)
        {
            // Looks for a direct child named Label; without it the label value is still kept but
            // never shown.
            Transform label = this.transform.Find("Label");
            if (label != null)
            {
                _labelComp = label.GetComponent<UnityEngine.UI.Text>();
            }
        }
    }

    public virtual void Start()
    {
        myAwake();
    }

    protected override bool get_show_opt()
    {
        return false;
    }

    public string label
    {
        get
        {
            return _label;
        }
        set
        {
            _label = value;
            if (_labelComp != null)
            {
                _labelComp.text = _label;
            }
        }
    }

    public override void setValue(object ob)
    {
        base.setValue(ob);
        // A value that is not a string leaves the label null.
        label = ob as string;
        MakePixelPerfect();
    }

    public override string getName()
    {
        // The name is the label text, so it is null until a string value is bound.
        return label;
    }
}
