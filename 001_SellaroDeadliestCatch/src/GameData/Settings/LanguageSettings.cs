/*
 * Shows the localization languages in a dropdown by their native names and switches I2's current
 * language when the player picks one. On enable it rebuilds a map from code to native name using
 * LocalizationManager's language codes, fills the dropdown from that map and selects the entry for
 * the current language code. Picking an option turns its text back into a code by a reverse lookup
 * in the same map.
 */
using System.Globalization;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    public sealed class LanguageSettings : MonoBehaviour
    {
        [SerializeField]
        private Dropdown _LanguageDropdown = default;

        /// <summary>
        ///     Language code to native language name dictionary
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _LangCodeToNativeName =
                new System.Collections.Generic.Dictionary<string, string>();

        private void OnEnable()
        {
            _LanguageDropdown.options.Clear();

            // The dropdown options come from the map's Values, so each index is tied to the map's
            // order, not directly to the code list.
            _LanguageDropdown.AddOptions(ResolveNativeLangNames(LocalizationManager.GetAllLanguagesCode()));

            _LanguageDropdown.onValueChanged.AddListener(OnDropdownChange);

            // Runs after the listener is attached, so if the index changes here, OnDropdownChange
            // sets the same language again.
            SetLanguageFromI2();
        }

        private void OnDisable()
        {
            _LanguageDropdown.onValueChanged.RemoveListener(OnDropdownChange);
        }

        private void OnDropdownChange(int value)
        {
            // The lookup goes by display text, so two codes with the same native name resolve to
            // whichever entry the map yields first.
            if (_LangCodeToNativeName.ContainsValue(_LanguageDropdown.options[value].text))
            {
                LocalizationManager.CurrentLanguage =
                    LocalizationManager.GetLanguageFromCode(
                        _LangCodeToNativeName.FirstOrDefault(x =>
                                string.Compare(x.Value, _LanguageDropdown.options[value].text,
                                               System.StringComparison.Ordinal) ==
                                0).Key);
            }
        }

        private void SetLanguageFromI2()
        {
            var currentLanguage = LocalizationManager.CurrentLanguageCode;

            if (_LangCodeToNativeName.ContainsKey(currentLanguage))
            {
                _LanguageDropdown.value = ResolveDropdownIndexByLangNativeName(_LangCodeToNativeName[currentLanguage]);
            }
        }

        private System.Collections.Generic.List<string> ResolveNativeLangNames(
                System.Collections.Generic.List<string> languageCodes)
        {
            _LangCodeToNativeName.Clear();

            foreach (var languageCode in languageCodes)
            {
                // CultureInfo throws for a code it does not recognise, and Add throws on a
                // repeated code; either one stops the fill partway through.
                var nativeName = new System.Globalization.CultureInfo(languageCode).NativeName;
                _LangCodeToNativeName.Add(languageCode, nativeName);
            }

            return _LangCodeToNativeName.Values.ToList();
        }

        private int ResolveDropdownIndexByLangNativeName(string nativeName)
        {
            var index = _LanguageDropdown.options.FindIndex(option => string.Compare(option.text, nativeName,
                                                                                     System.StringComparison
                                                                                            .Ordinal) ==
                                                                      0);
            // A name not found among the options logs an error, and the first option is selected
            // instead.
            if (index != -1)
                return index;

            Debug.LogError($"Cannot resolve dropdown index for native name: {nativeName}");
            return 0;
        }
    }
}
