// Stand-in of Unity's pointer input module (StandaloneInputModule) and of the canvas raycast: the host
// presses, moves and releases the pointer (Host.PointerDown/Move/Up -> Host.pointerHandler) and this
// delivers the events to the topmost UI object under the point, as Unity's input module does:
// down -> IPointerDown up the hierarchy (else the IPointerClick handler is the pressed object),
//         IInitializePotentialDrag to the IDrag handler;
// move -> IPointerExit/IPointerEnter as the hovered object changes; once pressed and moved past
//         EventSystem.pixelDragThreshold, IBeginDrag then IDrag on every move (a drag handler other
//         than the pressed object cancels the press: IPointerUp, no click);
// up   -> IPointerUp to the pressed object, IPointerClick if released over the same click handler
//         while still eligible, IDrop / IEndDrag when dragging.
// The hit test: every active object with a RectTransform that carries an enabled raycastTarget
// Graphic or an enabled event handler (EventTrigger, Selectable, ScrollRect...), whose world rect
// (world space = screen pixels) holds the point, that no enclosing CanvasGroup stops from blocking
// raycasts and whose ICanvasRaycastFilters (RectMask2D, ...) accept the point. Topmost first: the
// higher sortingOrder of the nearest sorting Canvas, then later in hierarchy order.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    internal static class PointerInput
    {
        internal static PointerEventData pointer;
        private static EventSystem s_EventSystem;
        private static bool s_OverUI;
        private static bool s_Pressed;

        // Whether the last pointer event of the current EventSystem found a UI object.
        internal static bool OverUI(EventSystem es) { return s_OverUI && es == s_EventSystem; }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Install()
        {
            Host.pointerHandler = OnPointer;
        }

        private static void OnPointer(int kind, Vector2 screen)
        {
            EventSystem es = EventSystem.current;
            if (pointer == null || es != s_EventSystem)
            {
                // A new EventSystem (first use, or a new scene after Host.Reset): a fresh pointer.
                pointer = new PointerEventData(es);
                s_EventSystem = es;
                s_Pressed = false;
            }
            PointerEventData p = pointer;

            Canvas.ForceUpdateCanvases();

            p.Reset();
            p.delta = kind == 0 && !s_Pressed ? Vector2.zero : screen - p.position;
            p.position = screen;
            p.button = PointerEventData.InputButton.Left;
            p.pointerId = -1;
            p.scrollDelta = Vector2.zero;

            List<RaycastResult> hits = new List<RaycastResult>();
            Raycast(screen, null, hits);
            RaycastResult first = hits.Count > 0 ? hits[0] : new RaycastResult();
            p.pointerCurrentRaycast = first;
            s_OverUI = hits.Count > 0;
            GameObject over = first.gameObject;

            HoverTo(p, over);

            if (kind == 0)
            {
                if (s_Pressed) Release(p, over, es);
                Press(p, over, es, first);
            }
            else if (s_Pressed)
            {
                Drag(p, es);
                if (kind == 2) Release(p, over, es);
            }
        }

        private static void Press(PointerEventData p, GameObject over, EventSystem es, RaycastResult hit)
        {
            s_Pressed = true;
            p.eligibleForClick = true;
            p.delta = Vector2.zero;
            p.dragging = false;
            p.useDragThreshold = true;
            p.pressPosition = p.position;
            p.pointerPressRaycast = hit;

            // Pressing elsewhere than the selected object's selectable clears the selection.
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(over) != es.currentSelectedGameObject)
                es.SetSelectedGameObject(null, p);

            GameObject pressed = ExecuteEvents.ExecuteHierarchy(over, p, ExecuteEvents.pointerDownHandler);
            if (pressed == null) pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);

            float now = Time.unscaledTime;
            if (pressed != null && pressed == p.lastPress && now - p.clickTime < 0.3f) p.clickCount++;
            else p.clickCount = 1;
            p.clickTime = now;

            p.pointerPress = pressed;
            p.rawPointerPress = over;

            p.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
            if (p.pointerDrag != null)
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.initializePotentialDrag);
        }

        private static void Drag(PointerEventData p, EventSystem es)
        {
            if (p.pointerDrag == null || p.delta == Vector2.zero) return;

            if (!p.dragging)
            {
                float threshold = es.pixelDragThreshold;
                if (p.useDragThreshold && (p.pressPosition - p.position).sqrMagnitude < threshold * threshold) return;
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.beginDragHandler);
                p.dragging = true;
            }

            // A drag taken by another object than the pressed one ends the press: no click follows.
            if (p.pointerPress != p.pointerDrag)
            {
                ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);
                p.eligibleForClick = false;
                p.pointerPress = null;
                p.rawPointerPress = null;
            }
            ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.dragHandler);
        }

        private static void Release(PointerEventData p, GameObject over, EventSystem es)
        {
            s_Pressed = false;
            ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerUpHandler);

            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
            if (p.pointerPress != null && p.pointerPress == clickHandler && p.eligibleForClick)
                ExecuteEvents.Execute(p.pointerPress, p, ExecuteEvents.pointerClickHandler);
            else if (p.pointerDrag != null && p.dragging)
                ExecuteEvents.ExecuteHierarchy(over, p, ExecuteEvents.dropHandler);

            p.eligibleForClick = false;
            p.pointerPress = null;
            p.rawPointerPress = null;

            if (p.pointerDrag != null && p.dragging)
                ExecuteEvents.Execute(p.pointerDrag, p, ExecuteEvents.endDragHandler);
            p.dragging = false;
            p.pointerDrag = null;
        }

        // Exit for the objects from the old hovered one up to the first ancestor shared with the new
        // one, enter for the new one up to that ancestor; `hovered` holds the chain, leaf first.
        private static void HoverTo(PointerEventData p, GameObject target)
        {
            if (p.pointerEnter == target && target != null) return;

            // Drop what was destroyed since the last event.
            p.hovered.RemoveAll(g => g == null);

            List<GameObject> newChain = new List<GameObject>();
            if (target != null)
                for (Transform t = target.transform; t != null; t = t.parent) newChain.Add(t.gameObject);

            foreach (GameObject g in p.hovered.ToArray())
            {
                if (newChain.Contains(g)) continue;
                ExecuteEvents.Execute(g, p, ExecuteEvents.pointerExitHandler);
                p.hovered.Remove(g);
            }

            p.pointerEnter = target;
            List<GameObject> entered = new List<GameObject>();
            foreach (GameObject g in newChain)
            {
                if (p.hovered.Contains(g)) break;
                entered.Add(g);
            }
            foreach (GameObject g in entered) ExecuteEvents.Execute(g, p, ExecuteEvents.pointerEnterHandler);

            // Keep `hovered` in leaf-to-root order.
            p.hovered.Clear();
            if (target != null) p.hovered.AddRange(newChain);
        }

        // ---- hit test ----

        private struct Hit
        {
            public GameObject go;
            public int order;
            public int sortingOrder;
            public BaseRaycaster module;
        }

        internal static void Raycast(Vector2 screen, Canvas onlyUnder, List<RaycastResult> results)
        {
            List<Hit> hits = new List<Hit>();
            int order = 0;
            foreach (GameObject root in SceneRoots())
                Walk(root.transform, screen, onlyUnder, onlyUnder == null, hits, ref order);

            hits.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.order.CompareTo(a.order));
            for (int i = 0; i < hits.Count; i++)
            {
                RaycastResult r = new RaycastResult();
                r.gameObject = hits[i].go;
                r.module = hits[i].module;
                r.index = i;
                r.depth = hits[i].order;
                r.sortingOrder = hits[i].sortingOrder;
                r.screenPosition = screen;
                r.worldPosition = new Vector3(screen.x, screen.y, 0f);
                results.Add(r);
            }
        }

        // The root objects of the scene and of DontDestroyOnLoad, in the order they became roots.
        private static IEnumerable<GameObject> SceneRoots()
        {
            foreach (Transform t in Engine.s_Roots.ToArray())
                if (t != null) yield return t.gameObject;
        }

        private static void Walk(Transform t, Vector2 screen, Canvas onlyUnder, bool under, List<Hit> hits, ref int order)
        {
            GameObject go = t.gameObject;
            if (!go.activeSelf) return;
            order++;
            if (!under && onlyUnder != null && go == onlyUnder.gameObject) under = true;

            RectTransform rt = t as RectTransform;
            if (under && rt != null && IsTarget(go) && Contains(rt, screen) && GroupsBlock(t) && FiltersPass(t, screen))
            {
                Hit h = new Hit();
                h.go = go;
                h.order = order;
                Canvas c = SortingCanvas(t);
                h.sortingOrder = c != null ? c.sortingOrder : 0;
                h.module = c != null ? c.GetComponent<BaseRaycaster>() : null;
                hits.Add(h);
            }

            for (int i = 0; i < t.childCount; i++)
                Walk(t.GetChild(i), screen, onlyUnder, under, hits, ref order);
        }

        private static bool Enabled(Component c)
        {
            Behaviour b = c as Behaviour;
            return b == null || b.enabled;
        }

        private static bool IsTarget(GameObject go)
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c == null || !Enabled(c)) continue;
                Graphic g = c as Graphic;
                if (g != null) { if (g.raycastTarget) return true; continue; }
                if (c is IEventSystemHandler) return true;
            }
            return false;
        }

        internal static bool Contains(RectTransform rt, Vector2 screen)
        {
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            float minX = Mathf.Min(Mathf.Min(corners[0].x, corners[1].x), Mathf.Min(corners[2].x, corners[3].x));
            float maxX = Mathf.Max(Mathf.Max(corners[0].x, corners[1].x), Mathf.Max(corners[2].x, corners[3].x));
            float minY = Mathf.Min(Mathf.Min(corners[0].y, corners[1].y), Mathf.Min(corners[2].y, corners[3].y));
            float maxY = Mathf.Max(Mathf.Max(corners[0].y, corners[1].y), Mathf.Max(corners[2].y, corners[3].y));
            return screen.x >= minX && screen.x <= maxX && screen.y >= minY && screen.y <= maxY;
        }

        // False when an enclosing enabled CanvasGroup does not block raycasts (up to one that ignores
        // its parent groups).
        private static bool GroupsBlock(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.blocksRaycasts) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }

        // Asks every enabled ICanvasRaycastFilter on the object and its parents, up to a Canvas that
        // sorts on its own.
        private static bool FiltersPass(Transform t, Vector2 screen)
        {
            for (; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (Component c in t.GetComponents<Component>())
                {
                    if (c == null || !Enabled(c)) continue;
                    Canvas canvas = c as Canvas;
                    if (canvas != null && canvas.overrideSorting) stop = true;
                    ICanvasRaycastFilter f = c as ICanvasRaycastFilter;
                    if (f != null && !f.IsRaycastLocationValid(screen, null)) return false;
                }
                if (stop) break;
            }
            return true;
        }

        // The nearest enclosing Canvas that sorts on its own (overrideSorting), else the root Canvas.
        internal static Canvas SortingCanvas(Transform t)
        {
            Canvas found = null;
            for (; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c == null || !c.enabled) continue;
                if (c.overrideSorting) return c;
                found = c;
            }
            return found;
        }
    }
}
