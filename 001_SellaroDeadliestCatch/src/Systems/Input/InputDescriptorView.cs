/*
 * Renders one rebindable action as a row showing its localized action name, the bound element
 * names for the current controller types, and a colour state of mapped, unmapped or remapping. A
 * button click is forwarded as OnClicked with the descriptor, and the owner decides how to react.
 * Initialize must run first, because Refresh reuses the descriptor and controller types that
 * Initialize stores. Refresh(controllerTypes) replaces the stored types and then re-renders.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Rewired;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class InputDescriptorView : MonoBehaviour
    {
        public enum MappingState
        {
            Mapped,
            Unmapped,
            Remapping
        }

        public InputDescriptor Descriptor { get; private set; }

        public void Initialize(InputDescriptor descriptor, ControllerType[] controllerTypes)
        {
            Descriptor = descriptor;
            _ControllerTypes = controllerTypes;

            // Removing before adding keeps exactly one listener if Initialize is called more than
            // once on the same row.
            _RebindButton.onClick.RemoveListener(OnButtonClick);
            _RebindButton.onClick.AddListener(OnButtonClick);

            SetActionDescription();
            SetElementDescription(controllerTypes);
            State(Descriptor.IsMapped(controllerTypes) ? MappingState.Mapped : MappingState.Unmapped);
        }

        /// <summary>
        /// Recomputes the text and state from the stored descriptor and types, so a row left in
        /// Remapping returns to Mapped or Unmapped.
        /// </summary>
        public void Refresh()
        {
            SetActionDescription();
            SetElementDescription(_ControllerTypes);
            State(Descriptor.IsMapped(_ControllerTypes) ? MappingState.Mapped : MappingState.Unmapped);
        }

        public void Refresh(ControllerType[] controllerTypes)
        {
            _ControllerTypes = controllerTypes;
            Refresh();
        }

        /// <summary>
        /// In Mapped the localizer is disabled, so the element text built by SetElementDescription
        /// stays visible; the other two states enable the localizer with a fixed term.
        /// </summary>
        public void State(MappingState state)
        {
            switch (state)
            {
                case MappingState.Mapped:
                {
                    _Background.color = _DefaultColor;
                    _Element.color = _DefaultTextColor;
                    _ElementLocalization.enabled = false;
                }
                    break;
                case MappingState.Unmapped:
                {
                    _Background.color = _UnmappedColor;
                    _Element.color = _UnmappedTextColor;
                    // Mapped disables the element localizer, so the Unmapped and Remapping terms
                    // only apply while the row is in one of those states.
                    _ElementLocalization.enabled = true;
                    _ElementLocalization.SetTerm("SETTINGS/SETTINGS_EMPTY_BINDING");
                }
                    break;
                case MappingState.Remapping:
                {
                    _Background.color = _RemappingColor;
                    _Element.color = _RemappingTextColor;
                    _ElementLocalization.enabled = true;
                    _ElementLocalization.SetTerm("SETTINGS/SETTINGS_BINDING_BUTTON");
                }
                    break;
                default:
                    // Any value outside the three enum members throws rather than leaving the
                    // colours unchanged.
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }

        /// <summary>
        /// Carries the clicked row's descriptor so a handler can rebind it without reading the row.
        /// </summary>
        public sealed class ClickedArgs : GameEventArgs
        {
            public InputDescriptor Descriptor { get; }

            public ClickedArgs(InputDescriptor descriptor)
            {
                Descriptor = descriptor;
            }
        }

        public event EventHandler<ClickedArgs> OnClicked;

        private void OnDestroy()
        {
            _RebindButton.onClick.RemoveListener(OnButtonClick);
        }

        /// <summary>
        /// Unity calls this in the editor when inspector values change, so the Mapped background
        /// colour always follows the Image's current colour.
        /// </summary>
        private void OnValidate()
        {
            if (_Background != null)
            {
                _DefaultColor = _Background.color;
            }
        }

        private void SetActionDescription()
        {
            var key = KeyActionBinding.GetI2Key(Descriptor.GetActionDescription());
            _DescriptionLocalization.SetTerm(key);
        }

        private void SetElementDescription(ControllerType[] controllerTypes)
        {
            var descriptions = Descriptor.GetElementDescription(controllerTypes);
            // Cleared first so that repeated refreshes do not append to the previous text.
            _Element.text = string.Empty;

            foreach (var description in descriptions)
            {
                // Each name is looked up as a KEYBOARD term, and the raw name is used when the
                // translation is null or empty. Every entry, including the last, is followed by a
                // space, so "Left Shift" alone becomes "<translation> " with a trailing space.
                var translation = LocalizationManager.GetTranslation(GetI2Key(description));

                if (translation != null && translation.Length > 0)
                {
                    _Element.text += translation + ' ';
                }
                else
                {
                    _Element.text += description + ' ';
                }
            }
        }

        private string GetI2Key(string keyboardKey)
        {
            // Only spaces are replaced; for example, "Left Shift" becomes "KEYBOARD/LEFT_SHIFT".
            var key = keyboardKey.ToUpper().Replace(' ', '_');
            return "KEYBOARD/" + key;
        }

        private void OnButtonClick()
        {
            // With no subscribers the click is dropped silently.
            OnClicked?.Invoke(this, new ClickedArgs(Descriptor));
        }

        [BoxGroup("References"), SerializeField] private TextMeshProUGUI _Description = default;
        [BoxGroup("References"), SerializeField] private TextMeshProUGUI _Element = default;
        [BoxGroup("References"), SerializeField] private Localize _DescriptionLocalization = default;
        [BoxGroup("References"), SerializeField] private Localize _ElementLocalization = default;
        [BoxGroup("References"), SerializeField] private Image _Background = default;
        [BoxGroup("References"), SerializeField] private Button _RebindButton = default;
        [BoxGroup("Settings")]
        [BoxGroup("Settings/Default Colors"), SerializeField, LabelText("Background")] private Color _DefaultColor = Color.black;
        [BoxGroup("Settings/Default Colors"), SerializeField, LabelText("Text")] private Color _DefaultTextColor = Color.white;
        [BoxGroup("Settings/Unmapped Colors"), SerializeField, LabelText("Background")] private Color _UnmappedColor = Color.red;
        [BoxGroup("Settings/Unmapped Colors"), SerializeField, LabelText("Text")] private Color _UnmappedTextColor = Color.black;
        [BoxGroup("Settings/Remapping Colors"), SerializeField, LabelText("Background")] private Color _RemappingColor = Color.yellow;
        [BoxGroup("Settings/Remapping Colors"), SerializeField, LabelText("Text")] private Color _RemappingTextColor = Color.black;

        /// <summary>
        /// Set by Initialize and Refresh(controllerTypes) and read by the parameterless Refresh; it
        /// is null until Initialize runs.
        /// </summary>
        private ControllerType[] _ControllerTypes;
    }
}
