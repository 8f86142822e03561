// Stand-in of Unity's UnityEngine.EventSystems.ExecuteEvents: sends one event to the handler
// components of an object (Execute), or of the first object up its parents that has one
// (ExecuteHierarchy / GetEventHandler). A handler's exception is logged and the others still run.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static T ValidateEventData<T>(BaseEventData data) where T : class
        {
            T t = data as T;
            if (t == null && data != null)
                throw new ArgumentException(string.Format("Invalid type: {0} passed to event expecting {1}", data.GetType(), typeof(T)));
            return t;
        }

        /// <summary>
        /// Unity's ExecuteEvents also provides scrollHandler, updateSelectedHandler, moveHandler,
        /// submitHandler and cancelHandler, which this stub lacks, so those events cannot be sent
        /// through it.
        /// </summary>
        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = (h, d) => h.OnPointerEnter(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = (h, d) => h.OnPointerExit(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } = (h, d) => h.OnInitializePotentialDrag(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag(ValidateEventData<PointerEventData>(d));
        public static EventFunction<IDropHandler> dropHandler { get; } = (h, d) => h.OnDrop(ValidateEventData<PointerEventData>(d));
        public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);

        // The components of go that take events of type T: enabled ones only (a plain Component counts
        // as enabled), on an object that is active.
        private static List<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
        {
            List<T> list = new List<T>();
            if (go == null || !go.activeInHierarchy) return list;
            foreach (Component c in go.GetComponents<Component>())
            {
                if (!(c is T)) continue;
                Behaviour b = c as Behaviour;
                if (b != null && !b.isActiveAndEnabled) continue;
                list.Add((T)(object)c);
            }
            return list;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T h in handlers)
            {
                try { functor(h, eventData); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return handlers.Count > 0;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler
        {
            return Handlers<T>(go).Count > 0;
        }

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            if (root == null) return null;
            for (Transform t = root.transform; t != null; t = t.parent)
            {
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            }
            return null;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler != null) Execute(handler, eventData, callbackFunction);
            return handler;
        }
    }
}
