/*
 * Keeps a quality-level dropdown in sync with the injected graphics settings in both directions. A
 * pick in the dropdown writes the chosen index to ActiveQuality and rebuilds the list. A change to
 * ActiveQuality from anywhere rebuilds the list too, but only while the component is enabled.
 * Every rebuild translates each level name through the localization system. An ActiveQuality of -1
 * is shown as an extra trailing "Custom" entry.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Settings;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class GameQualitySettings : MonoBehaviour
    {
        [SerializeField]
        private Dropdown _Dropdown;
        
        /// <summary>
        /// The names behind the current options, in option order; in the custom case this is a
        /// private copy with "Custom" appended.
        /// </summary>
        private List<String> _QualityNames;
        
        [Inject]
        private GraphicsSettings _GraphicsSettings;

        /// <summary>
        /// The dropdown listener lives from Awake to OnDestroy, while the settings subscription
        /// only spans OnEnable to OnDisable.
        /// </summary>
        private void Awake()
        {
            _Dropdown.onValueChanged.AddListener(OnValueChanged);
        }

        private void OnEnable()
        {
            _GraphicsSettings.ActiveQuality.OnValueChanged += Refresh;
            // Rebuilds right away so the dropdown matches the current value even if it changed
            // while disabled.
            Refresh(_GraphicsSettings.ActiveQuality.Value);
        }
        
        private void OnDisable()
        {
            _GraphicsSettings.ActiveQuality.OnValueChanged -= Refresh;
        }

        private void OnDestroy()
        {
            _Dropdown.onValueChanged.RemoveListener(OnValueChanged);
        }
        
        private void OnValueChanged(int index)
        {
            _GraphicsSettings.ActiveQuality.Value = index;
            Refresh(index);
        }

        private void Refresh(int index)
        {
            // -1 marks a custom quality that matches no named level, so the dropdown needs a
            // synthetic last entry to select.
            if (index == -1)
            {
                // Copies the list first so that adding "Custom" does not grow the settings' own
                // QualityLevelNames list.
                _QualityNames = new List<string>(_GraphicsSettings.QualityLevelNames);
                _QualityNames.Add("Custom");
                _Dropdown.ClearOptions();
                _Dropdown.AddOptions(ResolveQualityNames(_QualityNames));
                // SetValueWithoutNotify keeps this programmatic selection from firing
                // OnValueChanged and writing back into the settings.
                _Dropdown.SetValueWithoutNotify(_QualityNames.Count - 1);
            }
            else
            {
                _QualityNames = _GraphicsSettings.QualityLevelNames;
                _Dropdown.ClearOptions();
                _Dropdown.AddOptions(ResolveQualityNames(_QualityNames));
                _Dropdown.SetValueWithoutNotify(index);
            }
        }
        
        private const string _QualityKey = "SETTINGS/SETTINGS_QUALITY_";
        
        private List<string> ResolveQualityNames(List<string> sourceList)
        {
            List<string> resolvedNames = new List<string>();
            foreach (var acronym in sourceList)
            {
                // Builds the key from the upper-cased name with spaces as underscores; for example
                // "Very High" becomes "SETTINGS/SETTINGS_QUALITY_VERY_HIGH".
                string resolved = LocalizationManager.GetTranslation(_QualityKey + acronym
                                                                    .Replace(' ', '_')
                                                                    .ToUpper());
                resolvedNames.Add(resolved);
            }
            return resolvedNames;
        }
    }
}
