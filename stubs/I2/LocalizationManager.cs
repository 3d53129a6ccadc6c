// Stand-in for I2 Localization's LocalizationManager (terms come from Stubs.Localization.LanguageSource).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Stubs.Localization;
using UnityEngine;

namespace I2.Loc
{
    public enum eTermType { Text, Font, Texture, AudioClip, GameObject, Sprite, Material, Child, Mesh, TextMeshPFont, Object, Video }

    public interface ILocalizationParamsManager
    {
        string GetParameterValue(string Param);
    }

    public static class LocalizationManager
    {
        public delegate void OnLocalizeCallback();

        private const string _LanguagePrefsKey = "I2 Language";

        private static string _CurrentLanguage;
        private static string _CurrentLanguageCode;
        private static CultureInfo _CurrentCulture;
        private static bool _Initialized;
        private static bool _LocalizeScheduled;
        private static bool _LocalizeScheduledForced;
        private static bool _HookedToLoop;

        internal static readonly List<Localize> Components = new List<Localize>();

        public static List<ILocalizationParamsManager> ParamManagers = new List<ILocalizationParamsManager>();

        public static event OnLocalizeCallback OnLocalizeEvent;

        #region Language

        public static string CurrentLanguage
        {
            get
            {
                InitializeIfNeeded();
                return _CurrentLanguage;
            }
            set
            {
                InitializeIfNeeded();
                int index = IndexOfLanguage(value);
                if (index >= 0 && _CurrentLanguage != LanguageSource.Languages[index])
                {
                    SetLanguage(index, true);
                    LocalizeAll(true);
                }
            }
        }

        public static string CurrentLanguageCode
        {
            get
            {
                InitializeIfNeeded();
                return _CurrentLanguageCode;
            }
            set
            {
                var language = GetLanguageFromCode(value);
                if (language != null)
                    CurrentLanguage = language;
            }
        }

        public static CultureInfo CurrentCulture
        {
            get
            {
                InitializeIfNeeded();
                return _CurrentCulture;
            }
        }

        public static bool HasLanguage(string language) => IndexOfLanguage(language) >= 0;

        /// <summary>
        /// SkipDisabled is ignored in this stub, and every language column is returned. In I2,
        /// disabled languages are left out when SkipDisabled is true.
        /// </summary>
        public static List<string> GetAllLanguages(bool SkipDisabled = true) => LanguageSource.Languages.ToList();

        /// <summary>
        /// As in GetAllLanguages, SkipDisabled is ignored in this stub, while I2 leaves disabled
        /// languages' codes out.
        /// </summary>
        public static List<string> GetAllLanguagesCode(bool allowRegions = true, bool SkipDisabled = true)
        {
            var codes = new List<string>();
            foreach (var code in LanguageSource.Codes)
            {
                string value = allowRegions || code.IndexOf('-') < 0 ? code : code.Substring(0, code.IndexOf('-'));
                if (!string.IsNullOrEmpty(value) && !codes.Contains(value))
                    codes.Add(value);
            }

            return codes;
        }

        public static string GetLanguageFromCode(string Code, bool exactMatch = true)
        {
            if (string.IsNullOrEmpty(Code))
                return null;
            var codes = LanguageSource.Codes;
            for (int i = 0; i < codes.Count; i++)
            {
                if (string.Equals(codes[i], Code, StringComparison.OrdinalIgnoreCase))
                    return LanguageSource.Languages[i];
            }

            if (exactMatch)
                return null;
            string shortCode = Code.Split('-')[0];
            for (int i = 0; i < codes.Count; i++)
            {
                if (string.Equals(codes[i].Split('-')[0], shortCode, StringComparison.OrdinalIgnoreCase))
                    return LanguageSource.Languages[i];
            }

            return null;
        }

        private static int IndexOfLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
                return -1;
            var languages = LanguageSource.Languages;
            for (int i = 0; i < languages.Count; i++)
            {
                if (string.Equals(languages[i], language, StringComparison.OrdinalIgnoreCase))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Startup language: the one remembered in PlayerPrefs, else the system UI language, else the first one.
        /// </summary>
        private static void InitializeIfNeeded()
        {
            if (_Initialized)
                return;
            _Initialized = true;
            Application.quitting += Forget;
            _CurrentLanguage = string.Empty;
            _CurrentLanguageCode = string.Empty;
            _CurrentCulture = CultureInfo.CurrentCulture;

            if (LanguageSource.Languages.Count == 0)
                return;

            int index = PlayerPrefs.HasKey(_LanguagePrefsKey) ? IndexOfLanguage(PlayerPrefs.GetString(_LanguagePrefsKey)) : -1;
            if (index < 0)
                index = IndexOfLanguage(GetLanguageFromCode(CultureInfo.CurrentUICulture.Name, false));
            SetLanguage(index < 0 ? 0 : index, false);
        }

        /// <summary>
        /// The next start picks its language anew (from PlayerPrefs), as a new run of the game does.
        /// </summary>
        private static void Forget()
        {
            Application.quitting -= Forget;
            _Initialized = false;
        }

        private static void SetLanguage(int index, bool remember)
        {
            _CurrentLanguage = LanguageSource.Languages[index];
            _CurrentLanguageCode = LanguageSource.Codes[index];
            try
            {
                _CurrentCulture = string.IsNullOrEmpty(_CurrentLanguageCode) ? CultureInfo.CurrentCulture : new CultureInfo(_CurrentLanguageCode);
            }
            catch (CultureNotFoundException)
            {
                _CurrentCulture = CultureInfo.CurrentCulture;
            }

            if (remember)
                PlayerPrefs.SetString(_LanguagePrefsKey, _CurrentLanguage);
        }

        #endregion

        #region Translation

        /// <summary>
        /// FixForRTL, maxLineLengthForRTL and ignoreRTLnumbers are ignored in this stub, so
        /// right-to-left text comes back unchanged. In I2, FixForRTL reorders the text for display
        /// when the language is right-to-left.
        /// </summary>
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true,
                                            bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null,
                                            bool allowLocalizedParameters = true)
        {
            TryGetTranslation(Term, out string translation, FixForRTL, maxLineLengthForRTL, ignoreRTLnumbers, applyParameters,
                              localParametersRoot, overrideLanguage, allowLocalizedParameters);
            return translation;
        }

        /// <summary>
        /// An unknown term gives false and null (as I2 does); callers fall back to the key themselves.
        /// </summary>
        public static bool TryGetTranslation(string Term, out string Translation, bool FixForRTL = true, int maxLineLengthForRTL = 0,
                                             bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null,
                                             string overrideLanguage = null, bool allowLocalizedParameters = true)
        {
            Translation = null;
            if (string.IsNullOrEmpty(Term))
                return false;

            InitializeIfNeeded();
            int languageIndex = IndexOfLanguage(overrideLanguage ?? _CurrentLanguage);
            Translation = LanguageSource.Lookup(Term, languageIndex);
            if (Translation == null)
                return false;

            if (applyParameters)
                ApplyLocalizationParams(ref Translation, localParametersRoot, allowLocalizedParameters);
            return true;
        }

        public static List<string> GetTermsList(string Category = null)
        {
            var terms = LanguageSource.Terms;
            if (!string.IsNullOrEmpty(Category))
                terms = terms.Where(t => t.StartsWith(Category + "/", StringComparison.Ordinal));
            return terms.ToList();
        }

        #endregion

        #region Parameters

        public static void ApplyLocalizationParams(ref string translation, bool allowLocalizedParameters = true)
        {
            ApplyLocalizationParams(ref translation, null, allowLocalizedParameters);
        }

        /// <summary>
        /// Replaces each {[NAME]} whose value a params manager knows (the root's own components first, then the
        /// global ParamManagers). A value that is itself a term is translated when allowLocalizedParameters.
        /// </summary>
        public static void ApplyLocalizationParams(ref string translation, GameObject root, bool allowLocalizedParameters = true)
        {
            if (translation == null)
                return;

            int index = 0;
            while (index >= 0 && index < translation.Length)
            {
                int start = translation.IndexOf("{[", index, StringComparison.Ordinal);
                if (start < 0)
                    break;
                int end = translation.IndexOf("]}", start, StringComparison.Ordinal);
                if (end < 0)
                    break;
                int nested = translation.IndexOf("{[", start + 1, StringComparison.Ordinal);
                if (nested > 0 && nested < end)
                {
                    index = nested;
                    continue;
                }

                int offset = translation[start + 2] == '#' ? 3 : 2;
                string name = translation.Substring(start + offset, end - start - offset);
                string value = GetLocalizationParam(name, root);
                if (value == null)
                {
                    index = end + 2;
                    continue;
                }

                if (allowLocalizedParameters && LanguageSource.HasTerm(value))
                    value = LanguageSource.Lookup(value, IndexOfLanguage(CurrentLanguage)) ?? value;

                string tag = translation.Substring(start, end - start + 2);
                translation = translation.Replace(tag, value);
                index = start + value.Length;
            }
        }

        public static string GetLocalizationParam(string ParamName, GameObject root)
        {
            if (root != null)
            {
                foreach (var component in root.GetComponents<MonoBehaviour>())
                {
                    if (component is ILocalizationParamsManager manager && component.enabled)
                    {
                        string value = manager.GetParameterValue(ParamName);
                        if (value != null)
                            return value;
                    }
                }
            }

            foreach (var manager in ParamManagers.ToArray())
            {
                string value = manager.GetParameterValue(ParamName);
                if (value != null)
                    return value;
            }

            return null;
        }

        #endregion

        #region Localize all

        /// <summary>
        /// As in I2 at play time, the refresh runs on the next frame; requests in between are merged.
        /// </summary>
        public static void LocalizeAll(bool Force = false)
        {
            _LocalizeScheduledForced |= Force;
            if (_LocalizeScheduled)
                return;
            _LocalizeScheduled = true;
            if (!_HookedToLoop)
            {
                _HookedToLoop = true;
                Stubs.Engine.PlayerLoop.Update += OnFrame;
            }
        }

        private static void OnFrame()
        {
            if (!_LocalizeScheduled)
                return;
            bool force = _LocalizeScheduledForced;
            _LocalizeScheduled = false;
            _LocalizeScheduledForced = false;
            DoLocalizeAll(force);
        }

        private static void DoLocalizeAll(bool force)
        {
            // Only Localize components that added themselves to Components in Awake or OnEnable
            // are refreshed here. I2 finds every loaded Localize with
            // Resources.FindObjectsOfTypeAll.
            foreach (var component in Components.ToArray())
            {
                if (component != null)
                    component.OnLocalize(force);
            }

            OnLocalizeEvent?.Invoke();
        }

        #endregion
    }
}
