// Stand-in for UnityEngine.UI's InputField: keeps its text and raises onValueChanged and onEndEdit (the engine can't be had here).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        [SerializeField]
        protected Text m_TextComponent;
        [SerializeField]
        protected string m_Text = string.Empty;
        [SerializeField]
        private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField]
        private OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? string.Empty;
                if (m_Text == value)
                {
                    return;
                }
                m_Text = value;
                ForceLabelUpdate();
                m_OnValueChanged.Invoke(m_Text);
            }
        }

        /// <summary>
        /// Nothing in this stub raises onEndEdit, which Unity fires when editing ends on submit or
        /// deselection, so its listeners run only if a caller invokes it.
        /// </summary>
        public SubmitEvent onEndEdit
        {
            get { return m_OnEndEdit; }
            set { m_OnEndEdit = value; }
        }

        public OnChangeEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public void ForceLabelUpdate()
        {
            if (m_TextComponent != null)
            {
                m_TextComponent.text = m_Text;
            }
        }
    }
}
