/*
 * Upgrade that adds a multiplier of 1 plus the configured percent to the grinder's
 * AdditionalBaitsMultiplier on unlock and removes it on reset.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class EfficientBaitGrinding : Upgrade
	{
		[UnityEngine.SerializeField, Sirenix.OdinInspector.PropertyRange(0, 200), Sirenix.OdinInspector.SuffixLabel("[%] percent increase", false)]
		private int _AdditionalBaits;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.Equipment.Grinder _Grinder;

		public override string EnhancementValue => $"{_AdditionalBaits:N0}%";

		protected override void UnlockUpgrade()
		{
			// A setting of 20 gives 1 + 20 × 0.01 = 1.2. The reset recomputes the same value from
			// the field to remove it.
			_Grinder.AdditionalBaitsMultiplier.Add(1f + (float)_AdditionalBaits * 0.01f);
		}

		protected override void ResetUpgrade()
		{
			_Grinder.AdditionalBaitsMultiplier.Remove(1f + (float)_AdditionalBaits * 0.01f);
		}
	}
}
