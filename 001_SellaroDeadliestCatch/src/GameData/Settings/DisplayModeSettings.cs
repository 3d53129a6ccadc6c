/*
 * Fills a UI dropdown with three localized display-mode labels each time the component is enabled
 * and writes the chosen index into a stored_int. The dropdown index is the stored number, so the
 * order of the three labels decides which number each choice stores.
 */
using Sellaro.DeadliestCatch.Systems.Settings;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    public sealed class DisplayModeSettings : MonoBehaviour
    {
        [SerializeField]
        private Dropdown _DisplayModeDropdown = default;

        [SerializeField]
        private stored_int _DisplayMode = default;

        private void OnEnable()
        {
            // Clearing first keeps repeated enables from stacking the options twice.
            _DisplayModeDropdown.options.Clear();

            _DisplayModeDropdown.AddOptions(new List<string>()
            {
                ScriptLocalization.SETTINGS.SETTINGS_DISPLAYMODE_FULLSCREEN,
                ScriptLocalization.SETTINGS.SETTINGS_DISPLAYMODE_BORDERLESS_FULLSCREEN,
                ScriptLocalization.SETTINGS.SETTINGS_DISPLAYMODE_WINDOWED
            });

            _DisplayModeDropdown.onValueChanged.AddListener(OnDropdownChange);

            // Set after the listener is attached, so a stored value that differs from the current
            // selection fires OnDropdownChange and is written back.
            _DisplayModeDropdown.value = _DisplayMode.Value;
        }

        private void OnDisable()
        {
            _DisplayModeDropdown.onValueChanged.RemoveListener(OnDropdownChange);
        }

        private void OnDropdownChange(int value)
        {
            _DisplayMode.Value = value;
        }
    }
}
