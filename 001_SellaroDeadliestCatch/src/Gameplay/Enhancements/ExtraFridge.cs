/*
 * Upgrade with no effect of its own: unlocking and resetting do nothing, and it shows an empty
 * value.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class ExtraFridge : Upgrade
	{
		public override string EnhancementValue => string.Empty;

		protected override void UnlockUpgrade()
		{}

		protected override void ResetUpgrade()
		{}
	}
}
