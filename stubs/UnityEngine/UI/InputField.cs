// Stand-in of Unity's UnityEngine.UI.InputField: the text (validated for the content type, cut to
// characterLimit) with onValueChanged on each change and onEndEdit when editing ends; the text
// component shows it (asterisks for a password) and the placeholder shows while it is empty. There is
// no keyboard: a click or ActivateInputField starts editing (isFocused), DeactivateInputField ends it.
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IUpdateSelectedHandler, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private InputType m_InputType = InputType.Standard;
        [SerializeField] private char m_AsteriskChar = '*';
        [SerializeField] private LineType m_LineType = LineType.SingleLine;
        [SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] private OnValidateInput m_OnValidateInput;
        [SerializeField] private bool m_ReadOnly;
        [SerializeField] protected string m_Text = string.Empty;

        private bool m_AllowInput;

        protected InputField() { }

        public Text textComponent { set { m_TextComponent = value; UpdateLabel(); } }
        public Graphic placeholder { set { m_Placeholder = value; UpdateLabel(); } }
        public bool readOnly { get { return m_ReadOnly; } set { m_ReadOnly = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } }

        public int characterLimit
        {
            get { return m_CharacterLimit; }
            set { m_CharacterLimit = Math.Max(0, value); if (m_CharacterLimit > 0 && m_Text.Length > m_CharacterLimit) text = m_Text; }
        }

        public ContentType contentType
        {
            set { m_ContentType = value; EnforceContentType(); }
        }

        public InputType inputType { get { return m_InputType; } set { if (m_InputType == value) return; m_InputType = value; SetToCustom(); UpdateLabel(); } }

        public string text
        {
            get { return m_Text; }
            set
            {
                // Unity's text setter also removes null characters before validating, and for a
                // single-line field it removes newlines and tabs too. This stub keeps them.
                string v = value ?? "";
                if (m_CharacterValidation != CharacterValidation.None || m_OnValidateInput != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (char c in v)
                    {
                        char ok = m_OnValidateInput != null ? m_OnValidateInput(sb.ToString(), sb.Length, c) : Validate(sb.ToString(), sb.Length, c);
                        if (ok != 0) sb.Append(ok);
                    }
                    v = sb.ToString();
                }
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (m_Text == v) { UpdateLabel(); return; }
                m_Text = v;
                UpdateLabel();
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        private void SetToCustom()
        {
            if (m_ContentType != ContentType.Custom) m_ContentType = ContentType.Custom;
        }

        private void EnforceContentType()
        {
            switch (m_ContentType)
            {
                case ContentType.Standard:
                case ContentType.Autocorrected:
                    m_InputType = m_ContentType == ContentType.Standard ? InputType.Standard : InputType.AutoCorrect;
                    m_CharacterValidation = CharacterValidation.None; break;
                case ContentType.IntegerNumber:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Integer; break;
                case ContentType.DecimalNumber:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Decimal; break;
                case ContentType.Alphanumeric:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Alphanumeric; break;
                case ContentType.Name:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.Name; break;
                case ContentType.EmailAddress:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Standard; m_CharacterValidation = CharacterValidation.EmailAddress; break;
                case ContentType.Password:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Password; m_CharacterValidation = CharacterValidation.None; break;
                case ContentType.Pin:
                    m_LineType = LineType.SingleLine; m_InputType = InputType.Password; m_CharacterValidation = CharacterValidation.Integer; break;
            }
            UpdateLabel();
        }

        // The character to insert, or 0 to refuse it.
        protected char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.Integer:
                    if (ch >= '0' && ch <= '9') return ch;
                    return ch == '-' && pos == 0 && !text.Contains("-") ? ch : (char)0;
                case CharacterValidation.Decimal:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && !text.Contains("-")) return ch;
                    return ch == '.' && !text.Contains(".") ? ch : (char)0;
                case CharacterValidation.Alphanumeric:
                    return char.IsLetterOrDigit(ch) && ch < 128 ? ch : (char)0;
                // Keeps letters, spaces and apostrophes as typed. Unity's Name validation also
                // upper-cases the start of each word and lower-cases the rest. It also refuses a
                // space or apostrophe right after another one, and a second apostrophe.
                case CharacterValidation.Name:
                    return char.IsLetter(ch) || ch == ' ' || ch == '\'' ? ch : (char)0;
                case CharacterValidation.EmailAddress:
                    return ch < 128 && (char.IsLetterOrDigit(ch) || "@.-_!#$%&'*+/=?^`{|}~".IndexOf(ch) >= 0) ? ch : (char)0;
                default:
                    return ch;
            }
        }

        private void UpdateLabel()
        {
            if (m_TextComponent != null)
            {
                string shown = m_Text;
                if (m_InputType == InputType.Password) shown = new string(m_AsteriskChar, m_Text.Length);
                m_TextComponent.text = shown;
            }
            if (m_Placeholder != null) m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            // This only stops editing and does not send onEndEdit. Unity's OnDisable calls
            // DeactivateInputField, which reports the text through onEndEdit if editing was on.
            m_AllowInput = false;
            base.OnDisable();
        }

        public void ActivateInputField()
        {
            // Unity also refuses here when the text component has no font.
            if (m_TextComponent == null || !IsActive() || !IsInteractable()) return;
            m_AllowInput = true;
        }

        public void DeactivateInputField()
        {
            if (!m_AllowInput) return;
            m_AllowInput = false;
            m_OnEndEdit.Invoke(m_Text);
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            if (!m_AllowInput) ActivateInputField();
            else DeactivateInputField();
        }

        /// <summary>
        /// Empty here: no keys are read, so the text changes only through the text property.
        /// Unity's InputField handles typed keys in this callback.
        /// </summary>
        public virtual void OnUpdateSelected(BaseEventData eventData) { }
    }
}
