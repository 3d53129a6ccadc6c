/*
 * Holds an I2 translation key. Translation returns the current translation, or the key itself when
 * there is none, and the inspector shows the live translation under the key. TermResolver builds a
 * dropdown from every public static field of ScriptTerms and its nested types, then caches it.
 * Each entry is labelled by its path and holds the field's value as a string.
 */
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Localization
{
	[System.Serializable]
	public sealed class localized_string
	{
		public string TranslationKey => _TranslationKey ?? string.Empty;
		public string Translation
		{
			get
			{
				// Falls back to the raw key, which may be null, when the lookup is null or empty.
				return !string.IsNullOrEmpty(_TranslatedValue)
					? _TranslatedValue
					: _TranslationKey;
			}
		}

		private string _ItemDescription;

		/// <summary>
		/// Displayed string that indicates clicking the dropdown will refresh the items' content.
		/// </summary>
		private const string _ReloadCharacter = "↻ Refresh";

		[SerializeField, HideLabel]
		private string _TranslationKey;

		private localized_string()
		{
			// Each instance takes the shared, cached term list.
			RefreshDropdown();
		}

		private ValueDropdownList<string> _LocalDropdown = new ValueDropdownList<string>();
		private void RefreshDropdown()
		{
			_LocalDropdown = TermResolver.TermsDropdown;
		}

		[ReadOnly, HideLabel, MultiLineProperty]
		[ShowInInspector]
		private string _TranslatedValue => LocalizationManager.GetTranslation(_TranslationKey);
	}

	public static class TermResolver
	{
		private static ValueDropdownList<string> _TermsDropdown = new ValueDropdownList<string>();
		public static ValueDropdownList<string> TermsDropdown
		{
			get
			{
				// Fetches only while the list is empty, so an empty result is fetched again on the
				// next access.
				if (_TermsDropdown.Count == 0)
				{
					_TermsDropdown = FetchAllTermsRecursive(typeof(ScriptTerms));
				}

				return _TermsDropdown;
			}
		}

		public static ValueDropdownList<string> FetchAllTermsRecursive(System.Type baseType, System.Type parentType = null)
		{
			System.Type rootType = baseType;

			System.Reflection.FieldInfo[] fields = rootType.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);

			foreach (System.Reflection.FieldInfo field in fields)
			{
				// Only the direct parent appears in the label. A field F in type B nested in
				// ScriptTerms becomes "ScriptTerms/B/F". Top-level fields start with a slash
				// because parentType is null, giving "/ScriptTerms/F".
				_TermsDropdown.Add(parentType?.Name + "/" + rootType.Name + "/" + field.Name, field.GetValue(null).ToString());
			}

			System.Type[] types = rootType.GetNestedTypes(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
			if (types.Length == 0)
				return _TermsDropdown;

			foreach (System.Type currentType in types)
			{
				// The recursion appends to the same static list, so its return value is ignored.
				FetchAllTermsRecursive(currentType, rootType);
			}

			return _TermsDropdown;
		}
	}
}
