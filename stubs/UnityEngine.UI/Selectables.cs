// Stand-in for Unity's UnityEngine.UI widgets (Selectable, Button, Toggle, ToggleGroup, Slider, Scrollbar, ScrollRect, Dropdown).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }

        [SerializeField] private bool m_Interactable = true;

        private bool _Selected;

        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value)
                    return;
                // Turning interactable off here keeps the object selected; Unity clears the
                // EventSystem selection when it is this object.
                m_Interactable = value;
                DoStateTransition(currentSelectionState, false);
            }
        }

        /// <summary>
        /// Only Disabled, Selected or Normal here: with no hover or press tracked, Highlighted and
        /// Pressed never occur, unlike Unity.
        /// </summary>
        protected SelectionState currentSelectionState => !IsInteractable() ? SelectionState.Disabled : _Selected ? SelectionState.Selected : SelectionState.Normal;

        // Parent CanvasGroups count too, as in the engine.
        public virtual bool IsInteractable()
        {
            if (!m_Interactable)
                return false;
            for (var t = transform; t != null; t = t.parent)
            {
                foreach (var group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable)
                        return false;
                    if (group.enabled && group.ignoreParentGroups)
                        return true;
                }
            }
            return true;
        }

        public virtual void Select()
        {
            // With no EventSystem this stub still marks itself selected, where Unity's Select does
            // nothing.
            if (EventSystem.current != null)
                EventSystem.current.SetSelectedGameObject(gameObject);
            else
                OnSelectionChanged(true);
        }

        internal void OnSelectionChanged(bool selected)
        {
            _Selected = selected;
            DoStateTransition(currentSelectionState, false);
        }

        /// <summary>
        /// Empty here; Unity's applies the color tint, sprite swap or animation for the state.
        /// </summary>
        protected virtual void DoStateTransition(SelectionState state, bool instant) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => m_OnClick;
            set => m_OnClick = value;
        }

        /// <summary>Host click: invokes onClick when the button is active and interactable; returns whether it did.</summary>
        public bool Click()
        {
            if (!IsActive() || !IsInteractable())
                return false;
            m_OnClick.Invoke();
            return true;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
                Click();
        }
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        [SerializeField] private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get => m_IsOn;
            set => Set(value, true);
        }

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                m_Group?.UnregisterToggle(this);
                m_Group = value;
                if (m_Group != null)
                {
                    m_Group.RegisterToggle(this);
                    if (m_IsOn && IsActive())
                        m_Group.NotifyToggleOn(this);
                }
            }
        }

        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        /// <summary>Host click: flips isOn when the toggle is active and interactable; returns whether it did.</summary>
        public bool Click()
        {
            if (!IsActive() || !IsInteractable())
                return false;
            isOn = !isOn;
            return true;
        }

        /// <summary>
        /// Only registers here; Unity's also turns off the group's other toggles when this one is
        /// on, and unregisters on disable.
        /// </summary>
        private void OnEnable() => m_Group?.RegisterToggle(this);

        private void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value)
                return;
            m_IsOn = value;
            if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
            {
                if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.m_AllowSwitchOff))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this, sendCallback);
                }
            }
            if (sendCallback)
                onValueChanged.Invoke(m_IsOn);
        }
    }

    // Only active toggles take part, as the engine keeps only enabled toggles registered.
    public class ToggleGroup : UIBehaviour
    {
        [SerializeField] internal bool m_AllowSwitchOff;

        private readonly List<Toggle> _Toggles = new List<Toggle>();

        internal void RegisterToggle(Toggle toggle)
        {
            if (!_Toggles.Contains(toggle))
                _Toggles.Add(toggle);
        }

        internal void UnregisterToggle(Toggle toggle) => _Toggles.Remove(toggle);

        /// <summary>
        /// No check that the toggle is in the group here; Unity throws an ArgumentException when it
        /// is not.
        /// </summary>
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (var other in _Toggles.ToArray())
            {
                if (other == toggle || other == null || !other.IsActive())
                    continue;
                if (sendCallback)
                    other.isOn = false;
                else
                    other.SetIsOnWithoutNotify(false);
            }
        }

        public bool AnyTogglesOn() => _Toggles.Exists(t => t != null && t.IsActive() && t.isOn);

        // At start: without switch-off one active toggle is on, and never more than one.
        private void Start()
        {
            var active = _Toggles.FindAll(t => t != null && t.IsActive());
            if (!m_AllowSwitchOff && active.Count > 0 && !active.Exists(t => t.isOn))
                active[0].isOn = true;
            var on = active.FindAll(t => t.isOn);
            for (var i = 1; i < on.Count; i++)
                on[i].isOn = false;
        }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private float m_MinValue;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private bool m_WholeNumbers;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        public float minValue
        {
            get => m_MinValue;
            set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value, true); } }
        }

        public float maxValue
        {
            get => m_MaxValue;
            set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value, true); } }
        }

        public virtual float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value, true);
        }

        public virtual void SetValueWithoutNotify(float input) => Set(input, false);

        protected virtual void Set(float input, bool sendCallback)
        {
            var newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (m_WholeNumbers)
                newValue = Mathf.Round(newValue);
            if (m_Value == newValue)
                return;
            m_Value = newValue;
            if (sendCallback)
                m_OnValueChanged.Invoke(newValue);
        }
    }

    public class Scrollbar : Selectable
    {
        [SerializeField] private float m_Value;

        public float value
        {
            get => m_Value;
            // Clamped and stored only; Unity's Scrollbar also fires onValueChanged and moves its
            // handle.
            set => m_Value = Mathf.Clamp01(value);
        }
    }

    // Moves its content by its velocity after each frame's updates, as the engine's does, and keeps the content covering the
    // viewport (its own rect; clamped movement), so scrolling stops at the content's end.
    public class ScrollRect : UIBehaviour
    {
        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private float m_ScrollSensitivity = 1f;

        public RectTransform content
        {
            get => m_Content;
            set => m_Content = value;
        }

        public float scrollSensitivity
        {
            get => m_ScrollSensitivity;
            set => m_ScrollSensitivity = value;
        }

        public Vector2 velocity { get; set; }

        /// <summary>
        /// A plain stored value here: setting it does not move the content and reading it does not
        /// reflect the content's position, unlike Unity.
        /// </summary>
        public Vector2 normalizedPosition { get; set; }

        public float verticalNormalizedPosition
        {
            get => normalizedPosition.y;
            set => normalizedPosition = new Vector2(normalizedPosition.x, value);
        }

        /// <summary>
        /// Velocity never decays here, so the content keeps moving until velocity is set to zero;
        /// Unity slows it by the deceleration rate.
        /// </summary>
        private void LateUpdate()
        {
            if (m_Content == null || velocity == Vector2.zero)
                return;
            var delta = velocity * Time.unscaledDeltaTime;
            delta = new Vector2(m_Horizontal ? delta.x : 0f, m_Vertical ? delta.y : 0f);
            var view = (RectTransform)transform;
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            Vector2 min = view.InverseTransformPoint(corners[0]), max = view.InverseTransformPoint(corners[2]);
            Rect bounds = view.rect;
            m_Content.anchoredPosition += delta + new Vector2(Clamp(min.x, max.x, delta.x, bounds.xMin, bounds.xMax),
                                                             Clamp(min.y, max.y, delta.y, bounds.yMin, bounds.yMax));
        }

        // Content that fits the viewport does not scroll; else the shift that brings the moved content back over the
        // viewport's far edge, else its near edge.
        private static float Clamp(float min, float max, float delta, float viewMin, float viewMax) =>
            max - min <= viewMax - viewMin ? -delta
            : max + delta < viewMax ? viewMax - max - delta
            : min + delta > viewMin ? viewMin - min - delta : 0f;
    }

    public class Dropdown : Selectable
    {
        [Serializable]
        public class OptionData
        {
            [SerializeField] private string m_Text;

            public OptionData() { }

            public OptionData(string text) => m_Text = text;

            public string text
            {
                get => m_Text;
                set => m_Text = value;
            }
        }

        [Serializable]
        public class DropdownEvent : UnityEvent<int> { }

        [SerializeField] private List<OptionData> m_Options = new List<OptionData>();
        [SerializeField] private int m_Value;
        [SerializeField] private DropdownEvent m_OnValueChanged = new DropdownEvent();

        public DropdownEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        public List<OptionData> options => m_Options;

        public int value
        {
            get => m_Value;
            set => Set(value, true);
        }

        public void SetValueWithoutNotify(int input) => Set(input, false);

        public void AddOptions(List<string> options) => m_Options.AddRange(options.ConvertAll(o => new OptionData(o)));

        public void ClearOptions()
        {
            m_Options.Clear();
            m_Value = 0;
        }

        /// <summary>
        /// No caption is refreshed here, and Unity also skips this early return outside play mode.
        /// </summary>
        private void Set(int input, bool sendCallback)
        {
            if (input == m_Value || m_Options.Count == 0)
                return;
            m_Value = Mathf.Clamp(input, 0, m_Options.Count - 1);
            if (sendCallback)
                m_OnValueChanged.Invoke(m_Value);
        }
    }
}
