/*
 * Shows the processing factory summary. When properties are set, each formatted string is copied
 * into its label, the weight unit label follows the current system of measurement, and the confirm
 * button is wired to the confirm callback. The button is enabled only when the crab count is above
 * zero. Disabling the component fires the close callback and unhooks the confirm listener, so the
 * listener added in OnPropertiesSet lasts only until the next disable.
 */
using System;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	
	public class ProcessingFactoryWindow : Window<ProcessingFactoryProperties>
	{
		//--------------------------------------------------------------------------------------------------------------
		// [SERIALIZE FIELDS]
		//--------------------------------------------------------------------------------------------------------------
		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _CrabsTotalWeight;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _WeightUnit;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _PricingPerWeightUnit;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _FinesAmount;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _TotalFine;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _FinePercentage;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _TotalIncome;

		[SerializeField, FoldoutGroup("References/Window")]
		TextMeshProUGUI _PenaltyFreePercentage;

		[SerializeField, FoldoutGroup("References/Buttons")]
		Button _ConfirmButton;

		//--------------------------------------------------------------------------------------------------------------
		// [EVENTS]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [DEFINITIONS]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [ENUMS]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [INJECTED FIELDS]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [FIELDS]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [METHODS] PURE INTERFACE
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [METHODS] INSPECTOR (FOR UI CALLBACKS)
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [METHODS] PRIVATE
		//--------------------------------------------------------------------------------------------------------------
		

		//--------------------------------------------------------------------------------------------------------------
		// [DEBUG]
		//--------------------------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------------------------------------------
		// [LYFECYCLE]
		//--------------------------------------------------------------------------------------------------------------

		private void OnDisable()
		{
			// The null-conditional is needed because the component can be disabled before any
			// properties were set; the close callback fires on every disable, whatever caused it.
			Properties?.OnWindowCloseInteraction?.Invoke();
			// This pairs with the AddListener call in OnPropertiesSet.
			_ConfirmButton.onClick.RemoveListener(ConfirmClicked);
		}

		protected override void OnPropertiesSet()
		{
			// The strings are shown exactly as given; no number formatting happens in this window.
			_CrabsTotalWeight.text = Properties.TotalCrabsWeight;
			_PricingPerWeightUnit.text = Properties.PricePerWeightUnit;
			_FinesAmount.text = Properties.FinesAmount;
			_FinePercentage.text = Properties.FinePercentage;
			_TotalFine.text = Properties.FineTotalCost;
			_TotalIncome.text = Properties.TotalIncome;
			_PenaltyFreePercentage.text = Properties.PenaltyFreePercentage;

			// The listener is added on every properties set and removed only in OnDisable.
			_ConfirmButton.onClick.AddListener(ConfirmClicked);
			
			// This toggles the Button component itself rather than its interactable flag; a
			// disabled Button does not raise onClick. For example, a TotalCrabsAmount of 0 gives
			// false, so ConfirmClicked cannot run, while 3 gives true.
			_ConfirmButton.enabled = Properties.TotalCrabsAmount > 0;

			// The per-pound text is used only for Imperial; any other system value falls back to
			// the per-kilo text.
			_WeightUnit.text = SystemsOfMeasurement.CurrentSystem == SystemOfMeasurement.Imperial ? _ImperialWeightText : _MetricWeightText;
		}


		
		void ConfirmClicked()
		{
			// Forwards the click; the two null checks cover both missing properties and a missing
			// callback.
			Properties?.OnConfirmClicked?.Invoke();
		}

		/// <summary>
		/// Expression-bodied, so the translation is looked up each time it is read and follows
		/// whatever language is active when OnPropertiesSet runs.
		/// </summary>
		string _ImperialWeightText => I2.Loc.LocalizationManager.GetTranslation("HARBOUR/PER_POUND_TEXT");

		string _MetricWeightText => I2.Loc.LocalizationManager.GetTranslation("HARBOUR/PER_KILO_TEXT");

		

		//--------------------------------------------------------------------------------------------------------------
		// [MESSAGE METHODS]
		//--------------------------------------------------------------------------------------------------------------
		[Serializable]
		public sealed class ShowMessage
		{
			/// <summary>
			/// Message payload carrying the properties for this window.
			/// </summary>
			public ProcessingFactoryProperties Properties;
		}
	}
}
