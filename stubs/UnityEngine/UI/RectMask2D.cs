// Stand-in of Unity's UnityEngine.UI.RectMask2D: clips its children to its rect. Nothing is drawn;
// what remains is that the pointer hit test finds no child outside the rect.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class RectMask2D : UIBehaviour, ICanvasRaycastFilter
    {
        private RectTransform m_RectTransform;

        protected RectMask2D() { }

        public RectTransform rectTransform
        {
            get { if (m_RectTransform == null) m_RectTransform = GetComponent<RectTransform>(); return m_RectTransform; }
        }

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return true;
            return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }
    }
}
