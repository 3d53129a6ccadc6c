/*
 * Upgrade that sets the shop's extra fridge space to the configured count on unlock and back to
 * zero on reset.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class MoreBaitsInFridge : Upgrade
	{
		[UnityEngine.SerializeField]
		private int _AdditionalBiteBlocksPerType = 10;

		[Zenject.Inject]
		private Shop _Shop;

		public override string EnhancementValue => _AdditionalBiteBlocksPerType.ToString();

		protected override void UnlockUpgrade()
		{
			// Assigns rather than adds, so unlocking twice still leaves exactly this count.
			_Shop.ExtraFridgeSpace = _AdditionalBiteBlocksPerType;
		}

		protected override void ResetUpgrade()
		{
			_Shop.ExtraFridgeSpace = 0;
		}
	}
}
