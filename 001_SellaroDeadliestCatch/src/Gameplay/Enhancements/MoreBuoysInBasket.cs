/*
 * Upgrade that sets the shop's extra buoy space to the configured count, 25 by default, on unlock
 * and back to zero on reset.
 */
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class MoreBuoysInBasket : Upgrade
	{
		[UnityEngine.SerializeField]
		private int _AdditionalBuoys = 25;

		[Zenject.Inject]
		private Shop _Shop;

		public override string EnhancementValue => _AdditionalBuoys.ToString();

		protected override void UnlockUpgrade()
		{
			_Shop.ExtraBuoysSpace = _AdditionalBuoys;
		}

		protected override void ResetUpgrade()
		{
			_Shop.ExtraBuoysSpace = 0;
		}
	}
}
