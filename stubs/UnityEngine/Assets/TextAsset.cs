// Stand-in of Unity's TextAsset: the bytes of a text or binary file (.txt/.xml/.json/.bytes/.lua/.csv)
// loaded from Resources or a bundle; text is those bytes read as UTF-8.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private byte[] m_Bytes;
        private string m_Text;

        public TextAsset() : this(string.Empty) { }

        public TextAsset(string text)
        {
            m_Text = text ?? string.Empty;
            m_Bytes = Encoding.UTF8.GetBytes(m_Text);
        }

        internal TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            m_Bytes = bytes ?? new byte[0];
        }

        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }

        public string text
        {
            get
            {
                if (m_Text == null) m_Text = AssetFiles.DecodeText(m_Bytes);
                return m_Text;
            }
        }

        public override string ToString() { return text; }
    }
}
