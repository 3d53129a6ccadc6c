/*
 * Wraps a Unity Toggle as an on/off filter that holds one ScriptableObject. Each toggle change
 * recolors the border and label, then raises FilterApplied or FilterRemoved with that object. A
 * controller listens to these events and reads IsActive and Filter. The toggle listener exists
 * only while this component is enabled.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Tablet;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class FilterComponent<T> : MonoBehaviour where T : ScriptableObject
    {
        [BoxGroup("References")]
        [SerializeField]
        private T _AppliedFilter;

        [SerializeField]
        private bool _StartApplied;

        [BoxGroup("References")]
        [SerializeField]
        private Toggle _Toggle;

        [BoxGroup("References")]
        [BoxGroup("References")]
        [SerializeField]
        private Image _BorderImage;
        
        [BoxGroup("References")]
        [SerializeField]
        private TMP_Text _LabelText;
        
        [BoxGroup("References")]
        [SerializeField]
        private Color _PressedColor;

        [BoxGroup("References")]
        [SerializeField]
        private Color _NormalColor;

        private bool _IsFilterActive;

        public event Action<T> FilterApplied;

        public event Action<T> FilterRemoved;

        public T Filter => _AppliedFilter;

        public bool StartApplied => _StartApplied;

        /// <summary>
        /// Reads the toggle itself, so the value is current even while the listener is removed.
        /// </summary>
        public bool IsActive => _Toggle.isOn;

        public void UpdateValue(bool toggled)
        {
            // Unity's Toggle raises onValueChanged only when the value actually changes, so
            // passing the current state fires no event.
            _Toggle.isOn = toggled;
        }
        
        private void OnEnable()
        {
            _Toggle.onValueChanged.AddListener(OnToggle);
            // Replays the current state once so the colors match and subscribers hear it; only
            // handlers already attached at this moment receive it.
            OnToggle(_Toggle.isOn);
        }

        private void OnDisable()
        {
            _Toggle.onValueChanged.RemoveListener(OnToggle);
        }

        private void OnToggle(bool isToggled)
        {
            _IsFilterActive = isToggled;
            _BorderImage.color = isToggled ? _PressedColor : _NormalColor;
            _LabelText.color = isToggled ? _PressedColor : _NormalColor;

            if (_IsFilterActive)
            {
                FilterApplied?.Invoke(_AppliedFilter);
                return;
            }

            FilterRemoved?.Invoke(_AppliedFilter);
        }
    }
}
