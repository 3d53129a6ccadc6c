/*
 * Binds a dropdown to the water quality setting in both directions. Choosing an entry writes its
 * index to the setting. The setting's current value on enable, and each later change to it,
 * rebuilds the localized options and selects the index with SetValueWithoutNotify, so rebuilding
 * does not trigger OnValueChanged again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.Settings;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class WaterSettingsView : MonoBehaviour
    {
        [SerializeField] private Dropdown _Dropdown;

        [Inject] private GraphicsSettings _GraphicsSettings;

        private const string _WaterLevelKey = "SETTINGS/SETTINGS_WATER";

        private void Awake()
        {
            _Dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnEnable()
        {
            _GraphicsSettings.WaterQuality.OnValueChanged += Refresh;
            Refresh(_GraphicsSettings.WaterQuality.Value);
        }

        private void OnDisable()
        {
            _GraphicsSettings.WaterQuality.OnValueChanged -= Refresh;
        }

        private void OnValueChanged(int index)
        {
            _GraphicsSettings.WaterQuality.Value = index;
            Refresh(index);
        }

        private void Refresh(int index)
        {
            _Dropdown.ClearOptions();
            _Dropdown.AddOptions(ResolveWaterLevelNames());
            // No Custom entry is added here, so an index of -1 has no option of its own.
            _Dropdown.SetValueWithoutNotify(index);
        }

        private List<string> ResolveWaterLevelNames()
        {
            List<string> sourceList = _GraphicsSettings.WaterLevelNames;
            List<string> result = new();
            foreach (var levelName in sourceList)
            {
                // Each key is SETTINGS/SETTINGS_WATER_ followed by the upper-cased name with
                // spaces as underscores, so a level named "Ultra High" looks up
                // SETTINGS/SETTINGS_WATER_ULTRA_HIGH.
                string localizedName = LocalizationManager.GetTranslation(_WaterLevelKey + "_" + levelName.Replace(' ', '_').ToUpper());
                result.Add(localizedName);
            };
            return result;
        }
    }
}
