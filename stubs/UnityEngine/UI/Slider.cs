// Stand-in of Unity's UnityEngine.UI.Slider: value between minValue and maxValue (whole numbers if
// asked), onValueChanged when it changes; the fill shows it (a Filled Image's fillAmount, else the fill
// rect's anchorMax along the direction); pressing or dragging sets the value from the pointer's place
// along the fill rect's parent.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Slider, this one has no OnMove, so arrow keys or a gamepad never step the
    /// value; only pointer presses and drags change it.
    /// </summary>
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }

        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private RectTransform m_FillRect;
        [SerializeField] private RectTransform m_HandleRect;
        [SerializeField] private Direction m_Direction = Direction.LeftToRight;
        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] protected float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        protected Slider() { }
        /// <summary>
        /// Minimum, maximum and whole numbers can only be read here, while Unity's Slider also lets
        /// code set them.
        /// </summary>
        public float minValue { get { return m_MinValue; } }
        public float maxValue { get { return m_MaxValue; } }
        public bool wholeNumbers { get { return m_WholeNumbers; } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } }

        public virtual float value
        {
            get { return wholeNumbers ? Mathf.Round(m_Value) : m_Value; }
            set { Set(value); }
        }

        public float normalizedValue
        {
            get { return Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value); }
            set { this.value = Mathf.Lerp(minValue, maxValue, value); }
        }

        private bool reverse { get { return m_Direction == Direction.RightToLeft || m_Direction == Direction.TopToBottom; } }
        private int axis { get { return m_Direction == Direction.LeftToRight || m_Direction == Direction.RightToLeft ? 0 : 1; } }

        protected override void OnEnable()
        {
            base.OnEnable();
            Set(m_Value, false);
            UpdateVisuals();
        }

        private float ClampValue(float input)
        {
            float v = Mathf.Clamp(input, minValue, maxValue);
            if (wholeNumbers) v = Mathf.Round(v);
            return v;
        }

        private void Set(float input) { Set(input, true); }

        protected virtual void Set(float input, bool sendCallback)
        {
            float newValue = ClampValue(input);
            if (m_Value == newValue) return;
            m_Value = newValue;
            UpdateVisuals();
            if (sendCallback) m_OnValueChanged.Invoke(newValue);
        }

        private void UpdateVisuals()
        {
            float n = normalizedValue;
            if (m_FillRect != null)
            {
                Image fill = m_FillRect.GetComponent<Image>();
                if (fill != null && fill.type == Image.Type.Filled) fill.fillAmount = n;
                else
                {
                    Vector2 min = Vector2.zero, max = Vector2.one;
                    if (reverse) min[axis] = 1f - n; else max[axis] = n;
                    m_FillRect.anchorMin = min;
                    m_FillRect.anchorMax = max;
                }
            }
            if (m_HandleRect != null)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                min[axis] = max[axis] = reverse ? 1f - n : n;
                m_HandleRect.anchorMin = min;
                m_HandleRect.anchorMax = max;
            }
        }

        private void UpdateDrag(PointerEventData eventData)
        {
            RectTransform area = m_HandleRect != null ? m_HandleRect.parent as RectTransform : null;
            if (area == null && m_FillRect != null) area = m_FillRect.parent as RectTransform;
            if (area == null) area = transform as RectTransform;
            if (area == null) return;
            Vector2 local;
            // A null camera is passed where Unity passes the press event camera, and no offset
            // from a pressed handle's centre is taken off, so pressing on the handle jumps the
            // value to the pointer.
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(area, eventData.position, null, out local)) return;
            Rect r = area.rect;
            float size = axis == 0 ? r.width : r.height;
            if (size <= 0f) return;
            float t = Mathf.Clamp01(((axis == 0 ? local.x - r.xMin : local.y - r.yMin)) / size);
            normalizedValue = reverse ? 1f - t : t;
        }

        private bool MayDrag(PointerEventData eventData)
        {
            return IsActive() && IsInteractable() && eventData.button == PointerEventData.InputButton.Left;
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            base.OnPointerDown(eventData);
            UpdateDrag(eventData);
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            UpdateDrag(eventData);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            eventData.useDragThreshold = false;
        }
    }
}
