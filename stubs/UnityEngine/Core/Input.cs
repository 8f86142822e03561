// Stand-in of Unity's Input (+ Touch, TouchPhase, KeyCode): mouse button 0, mouse position, one touch and
// keys, set by the Host pointer and key calls, and a second touch (Host.SecondFinger*) for pinches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum IMECompositionMode { Auto = 0, On = 1, Off = 2 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
    }

    public class Input
    {
        static Vector3 s_MousePos, s_LastFramePos;
        static bool s_Held, s_DownPending, s_UpPending, s_DownFrame, s_UpFrame;
        static float s_ScrollPending, s_ScrollFrame;
        static Vector2 s_MoveFrame;
        static Touch s_Touch;
        static bool s_TouchValid;
        // a second finger (fingerId 1), for pinches: Host.SecondFingerDown/Move/Up
        static Touch s_Touch2;
        static bool s_Touch2Valid, s_Touch2Down, s_Touch2Up, s_Touch2Moved;
        static Vector2 s_Touch2LastFramePos;
        static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeyDownPending = new HashSet<KeyCode>(), s_KeyUpPending = new HashSet<KeyCode>(),
            s_KeyDownFrame = new HashSet<KeyCode>(), s_KeyUpFrame = new HashSet<KeyCode>();

        internal static void Reset()
        {
            s_MousePos = s_LastFramePos = Vector3.zero;
            s_Held = s_DownPending = s_UpPending = s_DownFrame = s_UpFrame = false;
            s_ScrollPending = s_ScrollFrame = 0; s_MoveFrame = Vector2.zero; s_TouchValid = false; s_Touch = default(Touch);
            s_Touch2Valid = s_Touch2Down = s_Touch2Up = s_Touch2Moved = false; s_Touch2 = default(Touch);
            s_Keys.Clear(); s_KeyDownPending.Clear(); s_KeyUpPending.Clear(); s_KeyDownFrame.Clear(); s_KeyUpFrame.Clear();
            multiTouchEnabled = true; imeCompositionMode = IMECompositionMode.Auto; compositionString = "";
        }

        internal static void OnPointer(int kind, Vector2 p)
        {
            s_MousePos = new Vector3(p.x, p.y, 0f);
            if (kind == 0) { s_Held = true; s_DownPending = true; }
            else if (kind == 2) { s_Held = false; s_UpPending = true; }
            UpdateTouch(kind == 0 ? TouchPhase.Began : kind == 2 ? TouchPhase.Ended : TouchPhase.Moved);
        }
        internal static void OnSecondFinger(int kind, Vector2 p)
        {
            var t = s_Touch2;
            if (kind == 0) { t = new Touch { fingerId = 1, tapCount = 1, pressure = 1f, maximumPossiblePressure = 1f }; s_Touch2Down = true; s_Touch2LastFramePos = p; }
            else if (kind == 2) s_Touch2Up = true;
            else s_Touch2Moved = true;
            t.position = t.rawPosition = p;
            s_Touch2 = t;
            s_Touch2Valid = true;
        }
        internal static void OnScroll(float d) { s_ScrollPending += d; }

        static void UpdateTouch(TouchPhase phase)
        {
            if (!s_Held && phase != TouchPhase.Ended) { s_TouchValid = false; return; }
            var t = s_Touch;
            if (phase == TouchPhase.Began) { t = new Touch { fingerId = 0, tapCount = 1, pressure = 1f, maximumPossiblePressure = 1f }; }
            t.deltaPosition = (Vector2)s_MousePos - t.position;
            if (phase == TouchPhase.Began) t.deltaPosition = Vector2.zero;
            t.position = s_MousePos;
            t.rawPosition = s_MousePos;
            t.phase = phase;
            s_Touch = t;
            s_TouchValid = true;
        }

        internal static void BeginFrame()
        {
            if (s_TouchValid && s_Touch.phase == TouchPhase.Ended && !s_Held && !s_DownPending && !s_UpPending) s_TouchValid = false;
            s_DownFrame = s_DownPending; s_UpFrame = s_UpPending; s_DownPending = s_UpPending = false;
            s_ScrollFrame = s_ScrollPending; s_ScrollPending = 0f;
            s_MoveFrame = (Vector2)(s_MousePos - s_LastFramePos);
            s_LastFramePos = s_MousePos;
            s_KeyDownFrame.Clear(); s_KeyDownFrame.UnionWith(s_KeyDownPending); s_KeyDownPending.Clear();
            s_KeyUpFrame.Clear(); s_KeyUpFrame.UnionWith(s_KeyUpPending); s_KeyUpPending.Clear();
            if (s_TouchValid)
            {
                var t = s_Touch;
                t.deltaTime = Time.unscaledDeltaTime;
                if (s_DownFrame) t.phase = TouchPhase.Began;
                else if (s_UpFrame) t.phase = TouchPhase.Ended;
                else t.phase = s_MoveFrame.sqrMagnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
                if (!s_DownFrame) t.deltaPosition = s_MoveFrame;
                s_Touch = t;
            }
            // the second finger: its phase this frame is what happened to it since the last one
            if (s_Touch2Valid && s_Touch2.phase == TouchPhase.Ended && !s_Touch2Down && !s_Touch2Up) s_Touch2Valid = false;
            if (s_Touch2Valid)
            {
                var t2 = s_Touch2;
                t2.deltaTime = Time.unscaledDeltaTime;
                t2.phase = s_Touch2Down ? TouchPhase.Began : s_Touch2Up ? TouchPhase.Ended : s_Touch2Moved ? TouchPhase.Moved : TouchPhase.Stationary;
                t2.deltaPosition = s_Touch2Down ? Vector2.zero : t2.position - s_Touch2LastFramePos;
                s_Touch2LastFramePos = t2.position;
                s_Touch2 = t2;
            }
            s_Touch2Down = s_Touch2Up = s_Touch2Moved = false;
        }
        // the state of a frame stays readable until the next frame begins
        internal static void EndFrame() { }

        public static Vector3 mousePosition => s_MousePos;
        /// <summary>
        /// Setting this to false has no effect here: a second finger still appears in touches,
        /// while Unity then reports a single touch.
        /// </summary>
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// A fixed reading in this stub; Unity returns the device accelerometer.
        /// </summary>
        public static Vector3 acceleration => new Vector3(0f, 0f, -1f);
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static string compositionString { get; internal set; } = "";

        /// <summary>
        /// Only button 0 is tracked, so buttons 1 and 2 always read false here, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && s_Held;
        public static bool GetMouseButtonDown(int button) => button == 0 && (s_DownFrame || s_DownPending);
        public static bool GetMouseButtonUp(int button) => button == 0 && (s_UpFrame || s_UpPending);

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index)
        {
            Touch[] all = touches;
            if (index < 0 || index >= all.Length) throw new ArgumentException("Index out of bounds.");
            return all[index];
        }
        /// <summary>
        /// Host pointer calls show up both as the mouse and as touch 0; a Unity standalone player
        /// does not turn mouse input into touches.
        /// </summary>
        public static Touch[] touches
        {
            get
            {
                var all = new List<Touch>();
                if (s_TouchValid) all.Add(s_Touch);
                if (s_Touch2Valid) all.Add(s_Touch2);
                return all.ToArray();
            }
        }

        public static bool GetKey(KeyCode key) => s_Keys.Contains(key) || (key == KeyCode.Mouse0 && s_Held);
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Mouse ScrollWheel": return s_ScrollFrame + s_ScrollPending;
                case "Mouse X": return s_MoveFrame.x * 0.1f;
                case "Mouse Y": return s_MoveFrame.y * 0.1f;
                // Raw -1, 0 or 1 from the arrow keys only; Unity's default axes also read other
                // keys and smooth the value by sensitivity and gravity.
                case "Horizontal": return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
                case "Vertical": return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
                // Unknown axis names give 0 here, while Unity throws an ArgumentException for an
                // axis not set up in the Input Manager.
                default: return 0f;
            }
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Delete = 127, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262,
        Keypad7 = 263, Keypad8 = 264, Keypad9 = 265, KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268,
        KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279,
        PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291,
        F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55,
        Alpha8 = 56, Alpha9 = 57,
        Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40,
        RightParen = 41, Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47, Colon = 58,
        Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64, LeftBracket = 91,
        Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108,
        M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120,
        Y = 121, Z = 122,
        Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305,
        LeftControl = 306, RightAlt = 307, LeftAlt = 308, RightCommand = 309, RightApple = 309, LeftCommand = 310,
        LeftApple = 310, LeftWindows = 311, RightWindows = 312, AltGr = 313, Help = 315, Print = 316, SysReq = 317,
        Break = 318, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
        JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333
    }
}
