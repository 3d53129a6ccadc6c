/*
 * Upgrade that, on unlock, adds extra forward gears to the injected vessel's gearbox and a
 * maximum-speed multiplier to the vessel; reset removes both of the same values.
 */
using JetBrains.Annotations;

using Sellaro.DeadliestCatch.Gameplay.Vessel;

using Sirenix.OdinInspector;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class BetterGearbox : Upgrade
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// N0 formats the gear count as a whole number with group separators and no decimals, so 2
		/// shows as "2".
		/// </summary>
		public override string EnhancementValue => _GearIncrease.ToString($"N0");
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockUpgrade()
		{
			_Vessel.Gearbox.IncreasedForwardGearCount.Add(_GearIncrease);
			// The speed multiplier is derived from _SpeedIncrease. Reset must remove the
			// same value so the aggregate stays balanced.
			_Vessel.MaximumSpeedModifier.Add(1f + _SpeedIncrease / 100f);
		}

		protected override void ResetUpgrade()
		{
			_Vessel.Gearbox.IncreasedForwardGearCount.Remove(_GearIncrease);
			_Vessel.MaximumSpeedModifier.Remove(1f + _SpeedIncrease / 100f);
		}
		

		[SerializeField, PropertyRange(0, 5)]
		private int _GearIncrease;

		/// <summary>
		/// Stored as a whole percent: 25 becomes the multiplier 1.25 because dividing by 100f keeps
		/// the fraction, where integer division would give 0.
		/// </summary>
		[SerializeField, PropertyRange(0, 100), SuffixLabel("[%] percent increase")]
		private int _SpeedIncrease;
		
		[Inject, UsedImplicitly]
		private Gameplay.Vessel.Vessel _Vessel;
	}
}
