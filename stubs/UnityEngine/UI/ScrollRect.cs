// Stand-in of Unity's UnityEngine.UI.ScrollRect: drags move the content with the pointer on the
// enabled axes, kept inside the viewport (Clamped), let past its edges with growing resistance and
// eased back after release (Elastic: elasticity is the time constant in seconds), or free
// (Unrestricted). After a release the content glides on (inertia) with its speed falling by
// decelerationRate each second. The normalized positions come from the content's rect against the
// viewport's: 0 = left / bottom edge shown, 1 = right / top edge shown. onValueChanged is raised in
// LateUpdate when the content moved or the rects changed since the last frame, with normalizedPosition.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] private float m_Elasticity = 0.1f;
        [SerializeField] private bool m_Inertia = true;
        [SerializeField] private float m_DecelerationRate = 0.135f;
        [SerializeField] private float m_ScrollSensitivity = 1f;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        protected Vector2 m_ContentStartPosition = Vector2.zero;
        protected Bounds m_ContentBounds;
        protected Bounds m_ViewBounds;

        private Vector2 m_PointerStartLocalCursor = Vector2.zero;
        private Vector2 m_Velocity;
        private bool m_Dragging;
        private Vector2 m_PrevPosition = Vector2.zero;
        private Bounds m_PrevContentBounds;
        private Bounds m_PrevViewBounds;

        protected ScrollRect() { }

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
        /// <summary>
        /// Write-only in this stub, as is inertia below; Unity's ScrollRect gives both a getter
        /// too.
        /// </summary>
        public MovementType movementType { set { m_MovementType = value; } }
        public bool inertia { set { m_Inertia = value; } }
        /// <summary>
        /// Read-only here; Unity's viewport also has a setter.
        /// </summary>
        public RectTransform viewport { get { return m_Viewport; } }
        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } }

        protected RectTransform viewRect { get { return m_Viewport != null ? m_Viewport : transform as RectTransform; } }

        public override bool IsActive() { return base.IsActive() && m_Content != null; }

        /// <summary>
        /// Unity's OnDisable also marks the layout for rebuild; this stub only ends the drag and
        /// stops the motion.
        /// </summary>
        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        public virtual void StopMovement() { m_Velocity = Vector2.zero; }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive()) return;
            UpdateBounds();
            Vector2 delta = data.scrollDelta;
            delta.y = -delta.y;
            if (m_Vertical && !m_Horizontal)
            {
                if (Math.Abs(delta.x) > Math.Abs(delta.y)) delta.y = delta.x;
                delta.x = 0f;
            }
            if (m_Horizontal && !m_Vertical)
            {
                if (Math.Abs(delta.y) > Math.Abs(delta.x)) delta.x = delta.y;
                delta.y = 0f;
            }
            Vector2 position = m_Content.anchoredPosition + delta * m_ScrollSensitivity;
            if (m_MovementType == MovementType.Clamped) position += CalculateOffset(position - m_Content.anchoredPosition);
            SetContentAnchoredPosition(position);
            UpdateBounds();
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            UpdateBounds();
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            Vector2 cursor;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out cursor)) return;
            UpdateBounds();
            Vector2 position = m_ContentStartPosition + (cursor - m_PointerStartLocalCursor);
            Vector2 offset = CalculateOffset(position - m_Content.anchoredPosition);
            if (m_MovementType == MovementType.Clamped) position += offset;
            else if (m_MovementType == MovementType.Elastic)
            {
                // Past an edge the content trails the pointer, at most half a viewport beyond it.
                if (offset.x != 0f) position.x += offset.x + Resist(-offset.x, m_ViewBounds.size.x);
                if (offset.y != 0f) position.y += offset.y + Resist(-offset.y, m_ViewBounds.size.y);
            }
            SetContentAnchoredPosition(position);
        }

        /// <summary>
        /// This stub shows overshoot·view/(view + 2·|overshoot|) past the edge, which tends to half
        /// the viewport: a view 400 wide pulled 100 past its edge shows 100·400/600 ≈ 67. Unity's
        /// RubberDelta follows another curve, (1 − 1/(0.55·|overshoot|/view + 1))·view, which tends
        /// to a whole viewport.
        /// </summary>
        private static float Resist(float overshoot, float viewSize)
        {
            if (viewSize <= 0f) return 0f;
            return overshoot * viewSize / (viewSize + 2f * Math.Abs(overshoot));
        }

        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            if (position != m_Content.anchoredPosition)
            {
                m_Content.anchoredPosition = position;
                UpdateBounds();
            }
        }

        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            UpdateBounds();
            float dt = Time.unscaledDeltaTime;
            Vector2 offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging && dt > 0f && (offset != Vector2.zero || m_Velocity != Vector2.zero))
            {
                Vector2 position = m_Content.anchoredPosition;
                for (int axis = 0; axis < 2; axis++)
                {
                    if (m_MovementType == MovementType.Elastic && offset[axis] != 0f)
                    {
                        // Eases back inside: the gap shrinks by e every `elasticity` seconds.
                        float k = m_Elasticity > 0f ? 1f - (float)Math.Exp(-dt / m_Elasticity) : 1f;
                        float step = offset[axis] * k;
                        if (Math.Abs(offset[axis] - step) < 0.5f) step = offset[axis];
                        position[axis] += step;
                        m_Velocity[axis] = 0f;
                    }
                    else if (m_Inertia)
                    {
                        float v = m_Velocity[axis] * (float)Math.Pow(m_DecelerationRate, dt);
                        if (Math.Abs(v) < 1f) v = 0f;
                        m_Velocity[axis] = v;
                        position[axis] += v * dt;
                    }
                    else m_Velocity[axis] = 0f;
                }
                if (m_MovementType == MovementType.Clamped) position += CalculateOffset(position - m_Content.anchoredPosition);
                SetContentAnchoredPosition(position);
            }

            if (m_Dragging && m_Inertia && dt > 0f)
            {
                Vector2 v = (m_Content.anchoredPosition - m_PrevPosition) / dt;
                m_Velocity = Vector2.Lerp(m_Velocity, v, dt * 10f);
            }

            if (m_ViewBounds != m_PrevViewBounds || m_ContentBounds != m_PrevContentBounds || m_Content.anchoredPosition != m_PrevPosition)
            {
                // Unity also updates any scrollbars here before raising the event; this stub has
                // no scrollbars.
                m_OnValueChanged.Invoke(normalizedPosition);
                UpdatePrevData();
            }
        }

        protected void UpdatePrevData()
        {
            m_PrevPosition = m_Content == null ? Vector2.zero : m_Content.anchoredPosition;
            m_PrevViewBounds = m_ViewBounds;
            m_PrevContentBounds = m_ContentBounds;
        }

        public Vector2 normalizedPosition
        {
            // Read-only in this stub; Unity's normalizedPosition also has a setter that sets both
            // axes.
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
        }

        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        private float GetNormalizedPosition(int axis)
        {
            UpdateBounds();
            float contentSize = m_ContentBounds.size[axis], viewSize = m_ViewBounds.size[axis];
            float contentMin = m_ContentBounds.min[axis], viewMin = m_ViewBounds.min[axis];
            if (contentSize <= viewSize) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            UpdateBounds();
            float hidden = m_ContentBounds.size[axis] - m_ViewBounds.size[axis];
            float targetMin = m_ViewBounds.min[axis] - value * hidden;
            float delta = targetMin - m_ContentBounds.min[axis];
            if (Math.Abs(delta) > 0.01f)
            {
                Vector2 p = m_Content.anchoredPosition;
                p[axis] += delta;
                m_Content.anchoredPosition = p;
                m_Velocity[axis] = 0f;
                UpdateBounds();
            }
        }

        // The viewport's rect and the content's rect in the viewport's space. Content smaller than the
        // viewport counts as viewport-sized, grown away from its pivot, so that it has nowhere to move.
        protected void UpdateBounds()
        {
            RectTransform view = viewRect;
            if (view == null) return;
            Rect vr = view.rect;
            m_ViewBounds = new Bounds(new Vector3(vr.center.x, vr.center.y, 0f), new Vector3(vr.width, vr.height, 0f));
            if (m_Content == null) { m_ContentBounds = new Bounds(); return; }

            Vector3[] corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0f);
            Vector3 max = new Vector3(float.MinValue, float.MinValue, 0f);
            for (int i = 0; i < 4; i++)
            {
                Vector3 p = view.InverseTransformPoint(corners[i]);
                min = Vector3.Min(min, p);
                max = Vector3.Max(max, p);
            }
            min.z = max.z = 0f;
            Vector2 pivot = m_Content.pivot;
            for (int axis = 0; axis < 2; axis++)
            {
                float missing = m_ViewBounds.size[axis] - (max[axis] - min[axis]);
                if (missing > 0f)
                {
                    min[axis] -= missing * pivot[axis];
                    max[axis] += missing * (1f - pivot[axis]);
                }
            }
            m_ContentBounds = new Bounds((min + max) * 0.5f, max - min);
        }

        // How far the content, moved by delta, must move back to lie inside the viewport (per enabled axis).
        private Vector2 CalculateOffset(Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted) return offset;
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !m_Horizontal : !m_Vertical) continue;
                float min = m_ContentBounds.min[axis] + delta[axis];
                float max = m_ContentBounds.max[axis] + delta[axis];
                if (min > m_ViewBounds.min[axis]) offset[axis] = m_ViewBounds.min[axis] - min;
                else if (max < m_ViewBounds.max[axis]) offset[axis] = m_ViewBounds.max[axis] - max;
            }
            return offset;
        }
    }
}
