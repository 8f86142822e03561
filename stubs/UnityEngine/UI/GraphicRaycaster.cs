// Stand-in of Unity's UnityEngine.UI.GraphicRaycaster: the raycaster of one canvas; Raycast adds the UI
// objects under the pointer that lie below this canvas, topmost first (the hit test of the pointer
// input, see EventSystems/PointerInput.cs).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        protected GraphicRaycaster() { }

        private Canvas canvas { get { return GetComponent<Canvas>(); } }

        public override int sortOrderPriority
        {
            get { Canvas c = canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.sortingOrder : base.sortOrderPriority; }
        }

        public override int renderOrderPriority
        {
            get { Canvas c = canvas; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay ? c.rootCanvas.renderOrder : base.renderOrderPriority; }
        }

        public override Camera eventCamera
        {
            get
            {
                Canvas c = canvas;
                if (c == null || c.renderMode == RenderMode.ScreenSpaceOverlay) return null;
                return c.worldCamera;
            }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = canvas;
            if (c == null) return;
            PointerInput.Raycast(eventData.position, c, resultAppendList);
        }
    }
}
