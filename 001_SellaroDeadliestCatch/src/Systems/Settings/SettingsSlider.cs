/*
 * Binds a UI Slider and a text label to a stored_value asset whose Data is an int or a float,
 * reading and writing it through AsFloat. Unity calls OnEnable before Start, so the first Refresh
 * shows the stored value before Initialize clamps it and adds the slider listener. After that,
 * user edits flow through OnUiChanged into the asset, and any change to the asset from elsewhere
 * comes back through OnChanged into Refresh.
 */
using System;
using System.Globalization;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    public sealed class SettingsSlider : MonoBehaviour
    {
        [SerializeField] [InlineProperty] [HideLabel] [BoxGroup("View")] [HideReferenceObjectPicker]
        private View _View;

        /// <summary>
        /// Numeric format string used with the invariant culture; with "N0", 1234 is shown as
        /// "1,234".
        /// </summary>
        [SerializeField] [BoxGroup("Model")] private string _Formatting = "N0";
        [SerializeField] [BoxGroup("Model")] private stored_value _Receiver;

        private void Start()
        {
            Initialize();
        }

        private void OnEnable()
        {
            _Receiver.OnChanged += Refresh;
            Refresh();
        }

        private void OnDisable()
        {
            _Receiver.OnChanged -= Refresh;
        }

        /// <summary>
        /// Editor-time guard: any receiver whose Data is not an int or a float is logged and
        /// cleared, because the slider only works through AsFloat.
        /// </summary>
        private void OnValidate()
        {
            if (_Receiver == null)
            {
                return;
            }

            Type valueType = _Receiver.Data.GetType();

            if (valueType != typeof(int) && valueType != typeof(float))
            {
                Debug.LogError($"Receiver of type: {valueType.Name} is not supported.");
                _Receiver = null;
            }
        }

        /// <summary>
        /// Setting Slider.value clamps it to the slider's range and fires onValueChanged, so after
        /// Initialize the step goes through OnUiChanged into the asset.
        /// </summary>
        [UsedImplicitly]
        public void Inspector_Increment(float step)
        {
            _View.Slider.value += step;
        }

        [UsedImplicitly]
        public void Inspector_Decrement(float step)
        {
            _View.Slider.value -= step;
        }

        private void Initialize()
        {
            float value = _Receiver.AsFloat;

            // A stored value outside the slider range is written back clamped; with a range of 0
            // to 100, a stored 120 becomes 100 in the asset too.
            if (value < _View.Slider.minValue || value > _View.Slider.maxValue)
            {
                value = Mathf.Clamp(value, _View.Slider.minValue, _View.Slider.maxValue);
                _Receiver.AsFloat = value;
            }

            _View.Slider.SetValueWithoutNotify(value);
            _View.Slider.onValueChanged.AddListener(OnUiChanged);
        }

        /// <summary>
        /// With an int receiver, AsFloat truncates, so a slider value of 3.7 stores 3 and the
        /// Refresh that follows snaps the slider back to 3.
        /// </summary>
        private void OnUiChanged(float value)
        {
            _Receiver.AsFloat = value;
            Refresh();
        }

        /// <summary>
        /// SetValueWithoutNotify keeps this update from firing onValueChanged and calling
        /// OnUiChanged again.
        /// </summary>
        private void Refresh()
        {
            float value = _Receiver.AsFloat;
            _View.ValueDisplay.text = value.ToString(_Formatting, CultureInfo.InvariantCulture);
            _View.Slider.SetValueWithoutNotify(value);
        }

        [Serializable]
        public sealed class View
        {
            public Slider         Slider;
            public TextMeshProUGUI ValueDisplay;
        }
    }
}
