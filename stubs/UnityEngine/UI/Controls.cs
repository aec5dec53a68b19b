// Stand-in for Unity's UnityEngine.UI controls (engine not available here): Selectable, ColorBlock, Button, Toggle,
// Slider, Scrollbar, InputField, Dropdown. Values behave as in Unity (clamping, whole numbers, content-type filter,
// character limit; onValueChanged only on a change); a pointer press selects the control in the EventSystem.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public static ColorBlock defaultColorBlock => new ColorBlock { normalColor = Color.white, highlightedColor = new Color(0.9607843f, 0.9607843f, 0.9607843f, 1) };
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, ISelectHandler, IDeselectHandler
    {
        public bool interactable { get; set; } = true;
        public ColorBlock colors { get; set; } = ColorBlock.defaultColorBlock;
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (interactable) EventSystem.current?.SetSelectedGameObject(gameObject, eventData);
        }
        public virtual void OnSelect(BaseEventData eventData) { }
        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// Fires for any pointer button, while Unity's Button reacts only to the left button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (interactable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
        /// <summary>
        /// Flips the value for any pointer button, while Unity's Toggle reacts only to the left
        /// button.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) { if (interactable) isOn = !isOn; }
        internal override string DumpContent() => on ? "on" : "off";
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float min, max = 1, val;
        bool whole;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get => min; set { if (min == value) return; min = value; Set(val); } }
        public float maxValue { get => max; set { if (max == value) return; max = value; Set(val); } }
        public bool wholeNumbers { get => whole; set { if (whole == value) return; whole = value; Set(val); } }
        public float value { get => val; set => Set(value); }
        void Set(float v)
        {
            v = Mathf.Clamp(v, min, max);
            if (whole) v = (float)System.Math.Round(v);
            if (v == val) return;
            val = v; onValueChanged.Invoke(v);
        }
        internal override string DumpContent() => val.ToString(CultureInfo.InvariantCulture);
    }

    public class Scrollbar : Selectable, IDragHandler
    {
        public class ScrollEvent : UnityEvent<float> { }
        float val, sz = 0.2f;
        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        public float value { get => val; set { var v = Mathf.Clamp01(value); if (v == val) return; val = v; onValueChanged.Invoke(v); } }
        public float size { get => sz; set => sz = Mathf.Clamp01(value); }
        public void OnDrag(PointerEventData eventData) { var w = GetComponent<RectTransform>().rect.width * (1 - sz); if (w > 0) value += eventData.delta.x / w; }
    }

    public class InputField : Selectable, IPointerClickHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public class OnChangeEvent : UnityEvent<string> { }
        public class EndEditEvent : UnityEvent<string> { }
        string txt = "";
        bool focused;
        Graphic ph;

        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public EndEditEvent onEndEdit { get; set; } = new EndEditEvent();
        public ContentType contentType { get; set; }
        public int characterLimit { get; set; }
        // The placeholder child a menu-made InputField holds (found or made like other scene content).
        public Graphic placeholder { get { if (ph == null) ph = transform.Find("Placeholder")?.GetComponent<Text>(); return ph; } set => ph = value; }
        public bool isFocused => focused;

        public string text
        {
            get => txt;
            set { var v = Filter(value ?? ""); if (v == txt) return; txt = v; onValueChanged.Invoke(v); }
        }

        string Filter(string s)
        {
            bool intg = contentType == ContentType.IntegerNumber, dec = contentType == ContentType.DecimalNumber;
            if (intg || dec)
            {
                var b = new StringBuilder();
                foreach (var c in s)
                    if (c >= '0' && c <= '9' || c == '-' && b.Length == 0 || c == '.' && dec && b.ToString().IndexOf('.') < 0) b.Append(c);
                s = b.ToString();
            }
            return characterLimit > 0 && s.Length > characterLimit ? s.Substring(0, characterLimit) : s;
        }

        public void ActivateInputField()
        {
            if (!interactable || !enabled || !gameObject.activeInHierarchy) return;
            focused = true;
            EventSystem.current?.SetSelectedGameObject(gameObject);
        }
        internal void EndEdit() { focused = false; onEndEdit.Invoke(txt); }
        /// <summary>
        /// Does nothing here because the stub keeps no caret or selection; Unity moves the caret to
        /// the end of the text.
        /// </summary>
        public void MoveTextEnd(bool shift) { }
        public override void OnSelect(BaseEventData eventData) => ActivateInputField();
        public override void OnDeselect(BaseEventData eventData) { if (focused) EndEdit(); }
        public virtual void OnPointerClick(PointerEventData eventData) => ActivateInputField();
        internal override string DumpContent() => txt;
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public string text { get; set; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        int val;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public int value
        {
            get => val;
            set { if (value == val || options.Count == 0) return; val = Mathf.Clamp(value, 0, options.Count - 1); onValueChanged.Invoke(val); }
        }
        internal override string DumpContent() => val < options.Count ? options[val].text ?? "" : "";
    }
}
