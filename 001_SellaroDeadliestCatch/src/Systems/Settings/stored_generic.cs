/*
 * Generic asset base that holds one serialized value of type T and raises change events when it is
 * written. It offers three ways to write: Value only notifies on a real change, Notify always
 * notifies, and SetSilently and Data never notify.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Value")]
    public class stored_generic<T> : stored_value
    {
        [SerializeField] [HideLabel] protected T _Value;

        public event Action<T> OnValueChanged;

        public T Value
        {
            get => _Value;
            // Equals stops both events for a value that is already stored. OnValueChanged, which
            // carries the value, fires before the untyped OnChanged.
            set
            {
                if (_Value.Equals(value))
                {
                    return;
                }

                _Value = value;
                OnValueChanged?.Invoke(_Value);
                OnChanged?.Invoke();
            }
        }

        /// <summary>
        /// Write-only setter that stores the value and raises both events even when the value is
        /// unchanged.
        /// </summary>
        public T Notify
        {
            set
            {
                _Value = value;
                OnValueChanged?.Invoke(_Value);
                OnChanged?.Invoke();
            }
        }

        /// <summary>
        /// Untyped access used by callers such as SettingsSlider.OnValidate; the setter raises no
        /// events, and a value of another type throws InvalidCastException.
        /// </summary>
        public override object Data
        {
            get => _Value;
            set => _Value = (T)value;
        }

        public stored_generic()
        {
            _Value = default;
        }

        public stored_generic(T initialValue)
        {
            _Value = initialValue;
        }

        public stored_generic(Action<T> onValueChanged)
        {
            OnValueChanged = onValueChanged;
        }

        public void SetSilently(T value)
        {
            _Value = value;
        }
    }
}
