using UnityEngine;

/// <summary>
/// Draw order of a UI part inside an effect: order goes to the sortingOrder of the Canvas on the
/// same object, so EffectInfoEditor can pack it together with the effect's renderers.
/// </summary>
public class SandyRenderSort : MonoBehaviour
{
    [SerializeField]
    private int _order = 0;

    public int order
    {
        get
        {
            return _order;
        }
        set
        {
            _order = value;
            Canvas canvas = GetComponent<Canvas>();
            if (canvas != null)
            {
                canvas.sortingOrder = value;
            }
        }
    }

    void Start()
    {
        order = _order;
    }
}
