/*
 * Upgrade that adds its configured volume modifier to the fuel tank's MaxVolumeModifier on unlock
 * and removes that same value on reset.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Zenject;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[Serializable]
	public sealed class BiggerFuelTank : Upgrade
	{
		[UnityEngine.SerializeField]
		private float _FuelTankVolumeModifier = 1f;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.Vessel.FuelTank _FuelTank;

		/// <summary>
		/// Shows the modifier as a rounded percent gain: 1.25 gives 0.25 × 100 = 25%, and the
		/// default of 1 gives 0%.
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((_FuelTankVolumeModifier - 1f) * 100f) + "%";

		protected override void UnlockUpgrade()
		{
			_FuelTank.MaxVolumeModifier.Add(_FuelTankVolumeModifier);
		}

		protected override void ResetUpgrade()
		{
			_FuelTank.MaxVolumeModifier.Remove(_FuelTankVolumeModifier);
		}
	}
}
