/*
 * Upgrade that raises pot capacity. Unlocking adds the configured increase to the organizer's
 * capacity upgrades and to the shop's extra crab pot count, then rebuilds the organizer's slots.
 * Resetting undoes both steps in the same order.
 */
using Sellaro.DeadliestCatch.ItemOrganization;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class MorePotsSlots : Upgrade
	{
		[UnityEngine.SerializeField, Sirenix.OdinInspector.PropertyRange(0, 12)]
		private int _PotIncrease;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Sellaro.DeadliestCatch.ItemOrganization.ObjectOrganizer _ObjectOrganizer;

		[JetBrains.Annotations.UsedImplicitly]
		[Zenject.Inject]
		private Shop _Shop;

		public override string EnhancementValue => $"{_PotIncrease:N0}";

		protected override void UnlockUpgrade()
		{
			_ObjectOrganizer.CapacityUpgrades.Add(_PotIncrease);
			_Shop.ExtraCrabPots += _PotIncrease;
			// Rebuilt last so the slots see the updated capacity list.
			_ObjectOrganizer.RecreateSlots();
		}

		protected override void ResetUpgrade()
		{
			_ObjectOrganizer.CapacityUpgrades.Remove(_PotIncrease);
			_Shop.ExtraCrabPots -= _PotIncrease;
			_ObjectOrganizer.RecreateSlots();
		}
	}
}
