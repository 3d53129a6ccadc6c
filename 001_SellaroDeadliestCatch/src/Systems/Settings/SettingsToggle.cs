/*
 * Binds a UI Toggle to a stored_bool asset in both directions. OnEnable subscribes to the asset's
 * OnChanged and shows its value, and Start then adds the Toggle listener that writes user clicks
 * back to the asset.
 */
using System;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    public sealed class SettingsToggle : MonoBehaviour
    {
        [SerializeField] [InlineProperty] [HideLabel] [BoxGroup("View")] [HideReferenceObjectPicker]
        private View _View;

        [SerializeField] [BoxGroup("Model")] private stored_bool _Receiver;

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
        /// SetIsOnWithoutNotify sets the initial state without raising onValueChanged, so this does
        /// not write back to the asset.
        /// </summary>
        private void Initialize()
        {
            bool value = _Receiver.Value;
            _View.Toggle.SetIsOnWithoutNotify(value);
            _View.Toggle.onValueChanged.AddListener(OnUiChanged);
        }

        /// <summary>
        /// When the value differs, the Value setter raises OnChanged, which already calls Refresh;
        /// the explicit call also covers an unchanged value.
        /// </summary>
        private void OnUiChanged(bool value)
        {
            _Receiver.Value = value;
            Refresh();
        }

        private void Refresh()
        {
            bool value = _Receiver.Value;
            _View.Toggle.SetIsOnWithoutNotify(value);
        }

        [Serializable]
        public sealed class View
        {
            public Toggle Toggle;
        }
    }
}
