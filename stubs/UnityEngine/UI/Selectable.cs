// Stand-in of Unity's UnityEngine.UI.Selectable: interactable state and the state transition of a
// control (colour tint of the target graphic's CanvasRenderer, or sprite swap on its Image) as the
// pointer enters, presses, releases and leaves, and as it is selected. A Selectable under a
// CanvasGroup that is not interactable is not interactable. targetGraphic defaults to the object's own
// Graphic.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IMoveHandler, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        [SerializeField] private Transition m_Transition = Transition.ColorTint;
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] private SpriteState m_SpriteState;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        private SelectionState m_CurrentSelectionState;
        private bool m_GroupsAllowInteraction = true;

        protected Selectable() { }

        private bool isPointerInside { get; set; }
        private bool isPointerDown { get; set; }
        private bool hasSelection { get; set; }

        public Transition transition { get { return m_Transition; } set { if (m_Transition == value) return; m_Transition = value; OnSetProperty(); } }
        public ColorBlock colors { get { return m_Colors; } set { if (m_Colors == value) return; m_Colors = value; OnSetProperty(); } }
        public SpriteState spriteState { get { return m_SpriteState; } set { if (m_SpriteState.Equals(value)) return; m_SpriteState = value; OnSetProperty(); } }

        public bool interactable
        {
            get { return m_Interactable; }
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                if (!m_Interactable && EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject)
                    EventSystem.current.SetSelectedGameObject(null);
                OnSetProperty();
            }
        }

        public Image image { get { return m_TargetGraphic as Image; } }

        protected override void Awake()
        {
            base.Awake();
            if (m_TargetGraphic == null) m_TargetGraphic = GetComponent<Graphic>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == gameObject) hasSelection = true;
            isPointerDown = false;
            m_CurrentSelectionState = Evaluate(null);
            DoStateTransition(m_CurrentSelectionState, true);
        }

        protected override void OnDisable()
        {
            InstantClearState();
            base.OnDisable();
        }

        protected override void OnCanvasGroupChanged()
        {
            OnSetProperty();
        }

        // Interactable unless an enclosing enabled CanvasGroup is not (up to one ignoring its parents).
        public virtual bool IsInteractable()
        {
            m_GroupsAllowInteraction = true;
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) { m_GroupsAllowInteraction = false; stop = true; }
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return m_GroupsAllowInteraction && m_Interactable;
        }

        private void OnSetProperty()
        {
            m_CurrentSelectionState = Evaluate(null);
            // Always instant here; in play mode Unity's Selectable fades to the new state over
            // fadeDuration after a property change.
            DoStateTransition(m_CurrentSelectionState, true);
        }

        protected virtual void InstantClearState()
        {
            isPointerInside = false;
            isPointerDown = false;
            hasSelection = false;
            switch (m_Transition)
            {
                // Animation clears nothing here; Unity's also fires the Animator's normal trigger.
                case Transition.ColorTint: TintTo(Color.white, true); break;
                case Transition.SpriteSwap: SwapTo(null); break;
            }
        }

        private SelectionState Evaluate(BaseEventData eventData)
        {
            if (!IsInteractable()) return SelectionState.Disabled;
            if (IsPressed()) return SelectionState.Pressed;
            if (IsHighlighted(eventData)) return SelectionState.Highlighted;
            return SelectionState.Normal;
        }

        private void EvaluateAndTransitionToSelectionState(BaseEventData eventData)
        {
            if (!IsActive()) return;
            m_CurrentSelectionState = Evaluate(eventData);
            DoStateTransition(m_CurrentSelectionState, false);
        }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            if (!gameObject.activeInHierarchy) return;
            Color tint;
            Sprite sprite;
            switch (state)
            {
                case SelectionState.Highlighted: tint = m_Colors.highlightedColor; sprite = m_SpriteState.highlightedSprite; break;
                case SelectionState.Pressed: tint = m_Colors.pressedColor; sprite = m_SpriteState.pressedSprite; break;
                case SelectionState.Disabled: tint = m_Colors.disabledColor; sprite = m_SpriteState.disabledSprite; break;
                default: tint = m_Colors.normalColor; sprite = null; break;
            }
            // Animation does nothing in this stub; Unity's Selectable sets the matching trigger on
            // the object's Animator.
            switch (m_Transition)
            {
                case Transition.ColorTint: TintTo(tint * m_Colors.colorMultiplier, instant); break;
                case Transition.SpriteSwap: SwapTo(sprite); break;
            }
        }

        private void TintTo(Color c, bool instant)
        {
            if (m_TargetGraphic == null) return;
            m_TargetGraphic.CrossFadeColor(c, instant ? 0f : m_Colors.fadeDuration, true, true);
        }

        private void SwapTo(Sprite s)
        {
            if (image == null) return;
            image.overrideSprite = s;
        }

        protected bool IsHighlighted(BaseEventData eventData)
        {
            if (!IsActive()) return false;
            if (IsPressed()) return false;
            return hasSelection || isPointerInside;
        }

        protected bool IsPressed()
        {
            if (!IsActive()) return false;
            return isPointerInside && isPointerDown;
        }

        public virtual void Select()
        {
            if (EventSystem.current == null || EventSystem.current.alreadySelecting) return;
            EventSystem.current.SetSelectedGameObject(gameObject);
        }

        /// <summary>
        /// Empty here, so arrow keys or a gamepad stick never move the selection; Unity's OnMove
        /// selects the neighbouring Selectable in the move direction.
        /// </summary>
        public virtual void OnMove(AxisEventData eventData) { }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true;
            EvaluateAndTransitionToSelectionState(eventData);
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            isPointerDown = false;
            EvaluateAndTransitionToSelectionState(eventData);
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            isPointerInside = true;
            EvaluateAndTransitionToSelectionState(eventData);
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            isPointerInside = false;
            EvaluateAndTransitionToSelectionState(eventData);
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            hasSelection = true;
            EvaluateAndTransitionToSelectionState(eventData);
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            hasSelection = false;
            EvaluateAndTransitionToSelectionState(eventData);
        }
    }
}
