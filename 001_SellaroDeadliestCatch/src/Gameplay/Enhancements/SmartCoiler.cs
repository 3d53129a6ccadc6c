/*
 * Upgrade that makes the coiler pull automatically: unlocking subscribes to the coiler's state
 * changes, and resetting unsubscribes. Each time the coiler reports the Attached state, the
 * handler calls Pull and logs a warning if it returns false.
 */
using UnityEngine;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.CoilerArgs;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class SmartCoiler : Upgrade
	{
		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.Gameplay.Equipment.Coiler _Coiler;

		public override string EnhancementValue => string.Empty;

		protected override void UnlockUpgrade()
		{
			// Each call adds a subscription, so two unlocks without a reset make the handler run
			// twice per event.
			_Coiler.OnStateChanged += CoilerOnStateChanged;
		}

		protected override void ResetUpgrade()
		{
			_Coiler.OnStateChanged -= CoilerOnStateChanged;
		}

		private void CoilerOnStateChanged(object sender, Sellaro.DeadliestCatch.Gameplay.GameEvents.CoilerArgs.StateChange args)
		{
			if (args.State == Sellaro.DeadliestCatch.Gameplay.Equipment.Coiler.WorldStateEnum.Attached && !_Coiler.Pull())
			{
				Debug.LogWarning((object)"SmartCoiler upgrade could not work!");
			}
		}
	}
}
