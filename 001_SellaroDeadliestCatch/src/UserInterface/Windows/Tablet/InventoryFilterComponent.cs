/*
 * A toggle stands for one inventory filter. Each change recolors its border and label and raises
 * FilterApplied or FilterRemoved with that filter. Enabling the component subscribes to the toggle
 * and replays its current state, and UpdateValue drives the same path from outside.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Sellaro.DeadliestCatch.GameData;


namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class InventoryFilterComponent : MonoBehaviour
    {
        [BoxGroup("References"), SerializeField] private InventoryFilter _AppliedFilter;
        [SerializeField] private bool _StartApplied = false;

        [BoxGroup("References"), SerializeField] private Toggle _Toggle;
        [BoxGroup("References"), SerializeField] private Image _BorderImage;
        [BoxGroup("References"), SerializeField] private TMP_Text _LabelText;
        [BoxGroup("References"), SerializeField] private Color _PressedColor;
        [BoxGroup("References"), SerializeField] private Color _NormalColor;

        private bool _IsFilterActive = false;
        public InventoryFilter Filter => _AppliedFilter;
        public bool StartApplied => _StartApplied;
        public bool IsActive => _Toggle.isOn;

        public event System.Action<InventoryFilter> FilterApplied, FilterRemoved;

        private void OnEnable()
        {
            _Toggle.onValueChanged.AddListener(OnToggle);
            // Running the handler once with the current value syncs the colors and informs
            // listeners even when no change event fires. Handlers added after this call miss it.
            OnToggle(_Toggle.isOn);
        }

        private void OnDisable()
        {
            // While disabled, toggle changes raise no events; the next OnEnable replays the state.
            _Toggle.onValueChanged.RemoveListener(OnToggle);
        }

        private void OnToggle(bool isToggled)
        {
            _IsFilterActive = isToggled;
            _BorderImage.color = isToggled ? _PressedColor : _NormalColor;
            _LabelText.color = isToggled ? _PressedColor : _NormalColor;

            if(_IsFilterActive)
            {
                FilterApplied?.Invoke(_AppliedFilter);
            }
            else
            {
                FilterRemoved?.Invoke(_AppliedFilter);
            }
        }

        public void UpdateValue(bool toggled)
        {
            // The isOn setter fires onValueChanged only when the value differs, so setting the
            // same value raises nothing.
            _Toggle.isOn = toggled;
        }
    }
}
