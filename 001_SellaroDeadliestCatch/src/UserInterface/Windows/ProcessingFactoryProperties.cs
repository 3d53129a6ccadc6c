/*
 * Immutable payload for the processing factory window. Every figure arrives as an already
 * formatted string, alongside a crab count and two callbacks, and is exposed only through
 * read-only properties. The serialized fields keep FormerlySerializedAs names, so data saved under
 * the old public field names still loads.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

#pragma warning disable 0649

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
	[Serializable]
	public sealed class ProcessingFactoryProperties : WindowProperties
	{
		/// <summary>
		/// Readonly delegate fields are not serialized by Unity; they hold values only on instances
		/// built through the constructor.
		/// </summary>
		public readonly Action OnConfirmClicked;
		public readonly Action OnWindowCloseInteraction;
		
		[SerializeField]
		[FormerlySerializedAs("WindowName")]
		string _WindowName;
		
		[SerializeField]
		[FormerlySerializedAs("TotalCrabsWeight")]
		string _TotalCrabsWeight;
		
		[SerializeField]
		[FormerlySerializedAs("PricePerWeightUnit")]
		string _PricePerWeightUnit;
		
		[SerializeField]
		[FormerlySerializedAs("FinesAmount")]
		string _FinesAmount;
		
		[SerializeField]
		[FormerlySerializedAs("FinePercentage")]
		string _FinePercentage;
		
		[SerializeField]
		[FormerlySerializedAs("FineTotalCost")]
		string _FineTotalCost;
		
		[SerializeField]
		[FormerlySerializedAs("TotalIncome")]
		string _TotalIncome;
		
		[SerializeField]
		[FormerlySerializedAs("PenaltyFreePercentage")]
		string _PenaltyFreePercentage;
		
		
		public string WindowName => _WindowName;
		public string TotalCrabsWeight => _TotalCrabsWeight;
		public string PricePerWeightUnit => _PricePerWeightUnit;
		public string FinesAmount => _FinesAmount;
		public string FinePercentage => _FinePercentage;
		public string FineTotalCost => _FineTotalCost;
		public string TotalIncome => _TotalIncome;
		public string PenaltyFreePercentage => _PenaltyFreePercentage;
		/// <summary>
		/// This is the only numeric value; the window compares it with zero to decide whether its
		/// confirm button is enabled.
		/// </summary>
		public int TotalCrabsAmount { get; private set; }


		public ProcessingFactoryProperties
		(
			string windowName,
			string totalCrabsWeight,
			string pricePerWeightUnit,
			string finesAmount,
			string finePercentage,
			string fineTotalCost,
			string totalIncome,
			string penaltyFreePercentage,
			int totalCrabsAmount,
			Action onWindowCloseInteraction,
			Action onConfirmClicked
		)
		{
			
			_WindowName = windowName;
			_TotalCrabsWeight = totalCrabsWeight;
			_PricePerWeightUnit = pricePerWeightUnit;
			_FinesAmount = finesAmount;
			_FinePercentage = finePercentage;
			_FineTotalCost = fineTotalCost;
			_TotalIncome = totalIncome;
			_PenaltyFreePercentage = penaltyFreePercentage;
			
			TotalCrabsAmount = totalCrabsAmount;

			// The fields start out null, so += just stores the given delegate; a null argument
			// leaves the field null, and the window guards against that with ?.Invoke.
			this.OnWindowCloseInteraction += onWindowCloseInteraction;
			this.OnConfirmClicked += onConfirmClicked;
		}
	}
}
