// Stand-in for I2 Localization's Localize and LocalizationParamsManager components.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// Puts the translation of its term into the text of a label on the same GameObject (any component with a
    /// writable string "text" property). An unknown term leaves the text as it is, as in I2.
    /// </summary>
    public class Localize : MonoBehaviour
    {
        public string mTerm = string.Empty;
        /// <summary>
        /// The secondary term is stored but never applied in this stub. In I2 it selects the
        /// target's secondary asset, usually the label's font.
        /// </summary>
        public string mTermSecondary = string.Empty;
        [NonSerialized] public string FinalTerm;
        [NonSerialized] public string FinalSecondaryTerm;
        public string TermPrefix;
        public string TermSuffix;
        public bool AlwaysForceLocalize;
        public bool AllowParameters = true;
        public bool AllowLocalizedParameters = true;
        [NonSerialized] public string LastLocalizedLanguage;

        public static string MainTranslation;
        public static Localize CurrentLocalizeComponent;

        public string Term
        {
            get => mTerm;
            set => SetTerm(value);
        }

        public string SecondaryTerm
        {
            get => mTermSecondary;
            set => SetTerm(null, value);
        }

        private void Awake()
        {
            Register();
        }

        private void OnEnable()
        {
            Register();
            OnLocalize();
        }

        private void OnDestroy()
        {
            LocalizationManager.Components.Remove(this);
        }

        private void Register()
        {
            if (!LocalizationManager.Components.Contains(this))
                LocalizationManager.Components.Add(this);
        }

        public void SetTerm(string primary)
        {
            if (!string.IsNullOrEmpty(primary))
                FinalTerm = mTerm = primary;
            OnLocalize(true);
        }

        public void SetTerm(string primary, string secondary)
        {
            if (!string.IsNullOrEmpty(primary))
                FinalTerm = mTerm = primary;
            FinalSecondaryTerm = mTermSecondary = secondary;
            OnLocalize(true);
        }

        public void OnLocalize(bool Force = false)
        {
            if (!Force && (!enabled || gameObject == null || !gameObject.activeInHierarchy))
                return;
            string language = LocalizationManager.CurrentLanguage;
            if (string.IsNullOrEmpty(language))
                return;
            if (!AlwaysForceLocalize && !Force && LastLocalizedLanguage == language)
                return;
            LastLocalizedLanguage = language;

            if (string.IsNullOrEmpty(FinalTerm))
                FinalTerm = string.IsNullOrEmpty(mTerm) ? ReadText() : mTerm;
            if (string.IsNullOrEmpty(FinalTerm))
                return;

            // No right-to-left reordering follows in this stub. I2's component fixes the text of
            // right-to-left languages before it is shown.
            string translation = FinalTerm == "-" ? null : LocalizationManager.GetTranslation(FinalTerm, false);
            CurrentLocalizeComponent = this;
            if (AllowParameters)
                LocalizationManager.ApplyLocalizationParams(ref translation, gameObject, AllowLocalizedParameters);
            CurrentLocalizeComponent = null;

            if (translation == null)
                return;
            if (!string.IsNullOrEmpty(TermPrefix))
                translation = TermPrefix + translation;
            if (!string.IsNullOrEmpty(TermSuffix))
                translation = translation + TermSuffix;
            MainTranslation = translation;
            WriteText(translation);
        }

        #region Target label

        /// <summary>
        /// The target is the first other component with a public readable and writable string text
        /// property, found by reflection on every read and write. I2 instead goes through target
        /// handlers written for known label types.
        /// </summary>
        private PropertyInfo FindTextProperty(out Component owner)
        {
            foreach (var component in GetComponents<Component>())
            {
                if (component == null || component == this)
                    continue;
                var property = component.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance, null, typeof(string),
                                                               Type.EmptyTypes, null);
                if (property != null && property.CanRead && property.CanWrite)
                {
                    owner = component;
                    return property;
                }
            }

            owner = null;
            return null;
        }

        private string ReadText()
        {
            var property = FindTextProperty(out var owner);
            return property == null ? null : (string)property.GetValue(owner);
        }

        private void WriteText(string text)
        {
            var property = FindTextProperty(out var owner);
            if (property != null && (string)property.GetValue(owner) != text)
                property.SetValue(owner, text);
        }

        #endregion
    }

    public class LocalizationParamsManager : MonoBehaviour, ILocalizationParamsManager
    {
        [Serializable]
        public struct ParamValue
        {
            public string Name;
            public string Value;
        }

        [SerializeField] public List<ParamValue> _Params = new List<ParamValue>();

        public bool _IsGlobalManager;

        public string GetParameterValue(string ParamName)
        {
            foreach (var param in _Params)
            {
                if (param.Name == ParamName)
                    return param.Value;
            }

            return null;
        }

        public void SetParameterValue(string ParamName, string ParamValue, bool localize = true)
        {
            bool found = false;
            for (int i = 0; i < _Params.Count; i++)
            {
                if (_Params[i].Name == ParamName)
                {
                    _Params[i] = new ParamValue { Name = ParamName, Value = ParamValue };
                    found = true;
                    break;
                }
            }

            if (!found)
                _Params.Add(new ParamValue { Name = ParamName, Value = ParamValue });
            if (localize)
                OnLocalize();
        }

        public void OnLocalize()
        {
            var localize = GetComponent<Localize>();
            if (localize != null)
                localize.OnLocalize(true);
        }

        private void OnEnable()
        {
            if (_IsGlobalManager && !LocalizationManager.ParamManagers.Contains(this))
                LocalizationManager.ParamManagers.Add(this);
        }

        private void OnDisable()
        {
            LocalizationManager.ParamManagers.Remove(this);
        }
    }
}
