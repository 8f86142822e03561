// Stand-in of Unity's UnityEngine.UI.CanvasUpdate, ICanvasElement, IMeshModifier, ILayoutElement and
// IClippable: the interfaces the UI components carry.
namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    /// <summary>
    /// Unity's IMeshModifier also declares an obsolete ModifyMesh(Mesh). This stub has only the
    /// VertexHelper overload.
    /// </summary>
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }
}
