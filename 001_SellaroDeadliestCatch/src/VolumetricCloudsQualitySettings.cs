/*
 * Binds a dropdown to the volumetric clouds quality setting in both directions. Picking an entry
 * writes its index to the setting. The setting's value on enable, and each later change to it,
 * rebuilds the options from localized level names and selects the index with
 * SetValueWithoutNotify, so rebuilding does not fire the dropdown listener again. An index of -1
 * is shown as an extra Custom entry after the named levels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.Settings;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class VolumetricCloudsQualitySettings : MonoBehaviour
    {
        [SerializeField] private Dropdown _Dropdown;

        // It is a custom list of quality names in the dropdown.
        private List<string> _QualityNames;

        [Inject] private GraphicsSettings _GraphicsSettings;

        private const string _QualityKey = "SETTINGS/SETTINGS_QUALITY_";


        private void Awake()
        {
            _Dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnEnable()
        {
            _GraphicsSettings.VolumetricCloudsQuality.OnValueChanged += Refresh;
            Refresh(_GraphicsSettings.VolumetricCloudsQuality.Value);
        }

        private void OnDisable()
        {
            _GraphicsSettings.VolumetricCloudsQuality.OnValueChanged -= Refresh;
        }
        private void OnDestroy()
        {
            _Dropdown.onValueChanged.RemoveListener(OnValueChanged);
        }

        private void OnValueChanged(int index)
        {
            _GraphicsSettings.VolumetricCloudsQuality.Value = index;
            Refresh(index);
        }

        private void Refresh(int index)
        {
            if (index == -1)
            {
                // For -1, a copy of the level names is made with Custom appended, so the list held
                // by GraphicsSettings stays unchanged. With 3 level names the dropdown gets 4
                // options and selects index 3.
                _QualityNames = new(_GraphicsSettings.QualityVolumetricCloudsLevelNames) { "Custom" };
                _Dropdown.ClearOptions();
                _Dropdown.AddOptions(ResolveQualityNames(_QualityNames));
                _Dropdown.SetValueWithoutNotify(_QualityNames.Count - 1);
            }
            else
            {
                // Here _QualityNames is the settings list itself, not a copy.
                _QualityNames = _GraphicsSettings.QualityVolumetricCloudsLevelNames;
                _Dropdown.ClearOptions();
                _Dropdown.AddOptions(ResolveQualityNames(_QualityNames));
                _Dropdown.SetValueWithoutNotify(index);
            }
        }

        private List<string> ResolveQualityNames(List<string> sourceList)
        {
            List<string> result = new();
            foreach (var levelName in sourceList)
            {
                // Each key is SETTINGS/SETTINGS_QUALITY_ followed by the name in upper case with
                // spaces turned into underscores. For example, "Very High" looks up
                // SETTINGS/SETTINGS_QUALITY_VERY_HIGH and the appended entry looks up
                // SETTINGS/SETTINGS_QUALITY_CUSTOM.
                string localizedName = LocalizationManager.GetTranslation(_QualityKey + levelName.Replace(' ', '_').ToUpper());
                result.Add(localizedName);
            }
            return result;
        }
    }
}
