/*
 * Horizontal tab bar on SandyHBox that renders each entry as a DortaviaTabbarBtn and keeps the
 * last colours set for reading back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Horizontal tab bar. Colours set here are pushed to every child of the active content, and each
/// child must carry DortaviaTabbarBtn.
/// </summary>
public class DortaviaHTabbar : SandyHBox
{
    private Color32 _selectColor;
    private Color32 _normalColor;

    public DortaviaHTabbar() : base()
    {
    }

    protected override string itemRendererClass { get { return "DortaviaTabbarBtn"; } }

    public Color32 selectColor
    {
        get
        {
            return _selectColor;
        }
        set
        {
            _selectColor = value;
            // Only children present at the time of the set get the colour; buttons added
            // afterwards keep their own until the colour is set again.
            int c_count = getActiveContent().transform.childCount;
            for (int c_i = 0; c_i < c_count; c_i++)
            {
                getActiveContent().transform.GetChild(c_i).GetComponent<DortaviaTabbarBtn>().selectColor = value;
            }
        }
    }

    public Color32 normalColor
    {
        get
        {
            return _normalColor;
        }
        set
        {
            _normalColor = value;
            // Each button's normalColor setter recolours its label at once, whether or not that
            // tab is selected.
            int c_count = getActiveContent().transform.childCount;
            for (int c_i = 0; c_i < c_count; c_i++)
            {
                getActiveContent().transform.GetChild(c_i).GetComponent<DortaviaTabbarBtn>().normalColor = value;
            }
        }
    }
}
