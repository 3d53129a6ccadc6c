/*
 * Upgrade that slows fridge deterioration by adding a multiplier of 1 minus the configured percent
 * to FridgeDeterioration on unlock and removing it on reset. The deterioration system is injected
 * optionally. When it is absent, both calls only log an error and change nothing.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class FreshBaits : Upgrade
	{
		[UnityEngine.SerializeField, Sirenix.OdinInspector.PropertyRange(0, 100), Sirenix.OdinInspector.SuffixLabel("[%] percent decrease", false)]
		private int _DeteriorationSpeedDecrease;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject(Optional = true)]
		private Sellaro.DeadliestCatch.GameData.Equipment.FridgeDeterioration _FridgeDeterioration;

		public override string EnhancementValue => $"{_DeteriorationSpeedDecrease:N0}%";

		protected override void UnlockUpgrade()
		{
			if (_FridgeDeterioration == null)
			{
				Debug.LogError((object)"Deterioration system is disabled!");
			}
			else
			{
				// A 30% decrease gives 1 − 30 × 0.01 = 0.7. The 0–100 range keeps the multiplier
				// between 1 and 0.
				_FridgeDeterioration.DeteriorationMultiplier.Add(1f - (float)_DeteriorationSpeedDecrease * 0.01f);
			}
		}

		protected override void ResetUpgrade()
		{
			if (_FridgeDeterioration == null)
			{
				Debug.LogError((object)"Deterioration system is disabled!");
			}
			else
			{
				_FridgeDeterioration.DeteriorationMultiplier.Remove(1f - (float)_DeteriorationSpeedDecrease * 0.01f);
			}
		}
	}
}
