// Stand-in of Unity's immediate-mode GUI as the code uses it (GUILayout, TextEditor's clipboard copy):
// nothing is drawn and no button is ever pressed; the clipboard is a value of the process
// (GUIUtility.systemCopyBuffer).
namespace UnityEngine
{
    public sealed class GUILayoutOption
    {
        internal GUILayoutOption() { }
    }

    public class GUILayout
    {
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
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
