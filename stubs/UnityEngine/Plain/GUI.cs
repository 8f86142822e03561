// Stand-in of Unity's immediate-mode GUI as the code uses it (GUILayout, TextEditor's clipboard copy):
// nothing is drawn; the engine calls OnGUI once a frame, and a button answers true once for each
// press that the host makes on its label (Host.PressGUIButton) before that frame's OnGUI; a press
// that no button takes in that frame is dropped. The clipboard is a value of the process
// (GUIUtility.systemCopyBuffer).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public class GUILayout
    {
        // labels pressed by the host, taken by the buttons of the next OnGUI
        internal static readonly List<string> s_Pressed = new List<string>();

        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static bool Button(string text, params GUILayoutOption[] options) { return s_Pressed.Remove(text); }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
    }

    public class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = string.Empty;
    }

    public class TextEditor
    {
        private bool m_All;

        public string text { get; set; } = string.Empty;

        public void SelectAll() { m_All = true; }

        /// <summary>Puts the selected text (all of it, after SelectAll) on the clipboard.</summary>
        public void Copy()
        {
            if (m_All && text.Length > 0) GUIUtility.systemCopyBuffer = text;
        }
    }
}
