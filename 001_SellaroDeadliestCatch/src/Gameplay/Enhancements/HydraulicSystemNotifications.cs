/*
 * Upgrade that turns on the hydraulic system's bad-condition notifications when unlocked and turns
 * them off when reset. If no hydraulic system is injected, both calls do nothing.
 */
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class HydraulicSystemNotifications : Upgrade
	{
		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject(Optional = true)]
		private Sellaro.DeadliestCatch.Gameplay.Equipment.HydraulicSystem _HydraulicSystem;

		/// <summary>
		/// Fixed text, not derived from any field.
		/// </summary>
		public override string EnhancementValue => "25%";

		protected override void UnlockUpgrade()
		{
			if (_HydraulicSystem != null)
			{
				_HydraulicSystem.NotifyBadCondition = true;
			}
		}

		protected override void ResetUpgrade()
		{
			if (_HydraulicSystem != null)
			{
				_HydraulicSystem.NotifyBadCondition = false;
			}
		}
	}
}
