/*
 * Upgrade that enlarges the cargo hold's weight limit: unlocking adds a multiplier of 1 plus the
 * configured percent to the hold's MaximumWeightMultiplier, and resetting removes that same value.
 */
using Sellaro.DeadliestCatch.Gameplay.Ship;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class BiggerCargoHold : Upgrade
	{
		[UnityEngine.SerializeField, Sirenix.OdinInspector.PropertyRange(0, 200), Sirenix.OdinInspector.SuffixLabel("[%] percent increase", false)]
		private int _StorageIncrease;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.Ship.CargoHold _CargoHold;

		public override string EnhancementValue => $"{_StorageIncrease:N0}%";

		protected override void UnlockUpgrade()
		{
			// A 50% increase gives 1 + 50 × 0.01 = 1.5. The reset recomputes this value from the
			// field, so the field must not change between unlock and reset.
			_CargoHold.MaximumWeightMultiplier.Add(1f + (float)_StorageIncrease * 0.01f);
		}

		protected override void ResetUpgrade()
		{
			_CargoHold.MaximumWeightMultiplier.Remove(1f + (float)_StorageIncrease * 0.01f);
		}
	}
}
