// Stand-in of Unity's UnityEngine.EventSystems.EventSystem: the current selection and the raycast
// over the UI. Pointer input reaches it from the host (see PointerInput). A scene needs no
// EventSystem object: when none is enabled, `current` is a hidden one made on demand, as every
// UGUI scene carries one.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        private static EventSystem s_Current;
        private static EventSystem s_Default;

        public static EventSystem current
        {
            get
            {
                if (s_Current != null && s_Current.isActiveAndEnabled) return s_Current;
                if (s_Default == null)
                {
                    GameObject go = GameObject.CreateAsset("EventSystem");
                    s_Default = go.AddComponent<EventSystem>();
                }
                return s_Default;
            }
        }

        [SerializeField] private int m_DragThreshold = 5;

        private GameObject m_CurrentSelected;
        private bool m_SelectionGuard;

        protected EventSystem() { }
        public int pixelDragThreshold { get { return m_DragThreshold; } }
        public GameObject currentSelectedGameObject { get { return m_CurrentSelected; } }
        public bool alreadySelecting { get { return m_SelectionGuard; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            s_Current = this;
        }

        protected override void OnDisable()
        {
            if (s_Current == this) s_Current = null;
            base.OnDisable();
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (m_SelectionGuard)
            {
                Debug.LogError("Attempting to select " + selected + "while already selecting an object.");
                return;
            }
            m_SelectionGuard = true;
            try
            {
                if (selected == m_CurrentSelected) return;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
                m_CurrentSelected = selected;
                ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
            }
            finally { m_SelectionGuard = false; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            SetSelectedGameObject(selected, new BaseEventData(this));
        }

        // Every UI object under eventData.position, topmost first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            PointerInput.Raycast(eventData.position, null, raycastResults);
        }

        // Whether the pointer's last press, move or release from the host was over a UI object.
        public bool IsPointerOverGameObject() { return PointerInput.OverUI(this); }
        public bool IsPointerOverGameObject(int pointerId) { return PointerInput.OverUI(this); }

        public override string ToString()
        {
            return "<b>Selected:</b>" + currentSelectedGameObject + "\n" + (PointerInput.pointer != null ? PointerInput.pointer.ToString() : "");
        }
    }
}
