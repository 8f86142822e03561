using System;
using UnityEngine;

namespace Game.Tests.Engine
{
    // Builds UI objects for the UI tests: a root canvas at the screen's lower-left corner and
    // rectangles placed in screen pixels (world space = screen pixels).
    internal static class UITestScene
    {
        public static RectTransform Canvas(string name = "Canvas")
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.AddComponent<Canvas>();
            RectTransform rt = (RectTransform)go.transform;
            rt.pivot = Vector2.zero;
            rt.sizeDelta = new Vector2(1136, 640);
            rt.position = Vector3.zero;
            return rt;
        }

        public static RectTransform Rect(string name, Transform parent, float x, float y, float w, float h)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            RectTransform rt = (RectTransform)go.transform;
            rt.SetParent(parent, false);
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = Vector2.zero;
            rt.sizeDelta = new Vector2(w, h);
            rt.anchoredPosition = new Vector2(x, y);
            return rt;
        }

        // Frames until done: at least minFrames, and then up to 20 s of real time, so that a busy
        // machine gives the background threads time (as NetScene.Until).
        public static void Click(float x, float y)
        {
            Host.PointerDown(new Vector2(x, y));
            Host.PointerUp(new Vector2(x, y));
        }
    }
}
