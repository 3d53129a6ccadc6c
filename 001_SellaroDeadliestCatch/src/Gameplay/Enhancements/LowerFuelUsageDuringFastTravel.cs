/*
 * Skill that adds a fuel-consumption multiplier to the injected vessel's fast-travel modifier on
 * unlock and removes the same value on reset.
 */
using Sellaro.DeadliestCatch.Gameplay.Vessel;

using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class LowerFuelUsageDuringFastTravel : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// A multiplier below 1 shows as the saved share: 0.75 gives (1 - 0.75) * 100 = "25%".
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((1.0f - _FuelUsageModifier) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Vessel.FastTravelFuelConsumptionModifier.Add(_FuelUsageModifier);
		}

		protected override void ResetSkill()
		{
			_Vessel.FastTravelFuelConsumptionModifier.Remove(_FuelUsageModifier);
		}

		/// <summary>
		/// Has no initializer, so it starts at 0, which would show as "100%".
		/// </summary>
		[SerializeField]
		private float _FuelUsageModifier;
		
		[Inject]
		private Sellaro.DeadliestCatch.Gameplay.Vessel.Vessel _Vessel;
	}
}
