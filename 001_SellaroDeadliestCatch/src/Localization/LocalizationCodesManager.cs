/*
 * Supplies parameter values to I2 Localization. A parameter name or input id is mapped through the
 * codes asset to the buttons bound to that input. Each button name is translated, and the results
 * are joined with "/". While enabled, the component is registered with LocalizationManager, and on
 * registration it relocalizes everything so open texts pick up the values.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Localization
{
	public sealed class LocalizationCodesManager : MonoBehaviour, ILocalizationParamsManager
	{
		[SerializeField]
		private LocalizationCodes _Codes = default;
		[Inject]
		private GameInput _GameInput = default;

		public string GetParameterValue(string paramName)
		{
			// Unknown names log a warning and return null. A known input with no buttons returns
			// an empty string.
			if (_Codes.Codes.ContainsKey(paramName))
			{
				var id = _Codes.Codes[paramName];
				var key = "";
				var buttonNames = _GameInput.GetButtonStrings(id);
				if (buttonNames != null)
				for (var i = 0; i < buttonNames.Length; i++)
				{
					// A button without a translation keeps its raw name.
					var name = LocalizeButtonName(buttonNames[i]);
					if (name == null)
					{
						name = buttonNames[i];
						Debug.LogWarning("Couldn't find button name localization - sticks with original name");
					}
					key += name;

					// The separator goes only between names: buttons resolving to "A" and "B" give
					// "A/B".
					if (i + 1< buttonNames.Length)
					{
						key += "/";
					}
				}

				return key;
			}
			else
			{
				Debug.LogWarning(paramName + " doesn't exist on localization codes list");
				return null;
			}
		}

		public string GetParameterValue(int inputId)
		{
			// Works like the name overload, but checks the id against the dictionary's values,
			// which requires a linear scan.
			if (_Codes.Codes.ContainsValue(inputId))
			{
				var key = "";
				var buttonNames = _GameInput.GetButtonStrings(inputId);
				if (buttonNames != null)
				for (var i = 0; i < buttonNames.Length; i++)
				{
					var name = LocalizeButtonName(buttonNames[i]);
					if (name == null)
					{
						name = buttonNames[i];
						Debug.LogWarning("Couldn't find button name localization - sticks with original name");
					}
					key += name;

					if (i + 1< buttonNames.Length)
					{
						key += "/";
					}
				}

				return key;
			}
			else
			{
				Debug.LogWarning("Key with ID = " + inputId + " doesn't exist on localization codes list");
				return null;
			}
		}

		private string LocalizeButtonName(string buttonName)
		{
			return LocalizationManager.GetTranslation(GetI2Key(buttonName));
		}

		private string GetI2Key(string keyboardKey)
		{
			// Example: "Left Shift" becomes the term KEYBOARD/LEFT_SHIFT.
			var updatedKey = keyboardKey.ToUpper().Replace(' ', '_');
			return $"KEYBOARD/{updatedKey}";
		}

		public void OnEnable()
		{
			// Guards against adding the same manager twice.
			if (!LocalizationManager.ParamManagers.Contains(this))
			{
				LocalizationManager.ParamManagers.Add(this);
				LocalizationManager.LocalizeAll();
			}
		}

		public void OnDisable()
		{
			LocalizationManager.ParamManagers.Remove(this);
		}

	}
}
