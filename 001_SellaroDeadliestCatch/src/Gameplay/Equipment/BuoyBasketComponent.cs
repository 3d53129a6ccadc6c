/*
 * Exposes to scene code, through Content, the ItemsStorage that Zenject injects under the
 * buoy-basket storage id.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class BuoyBasketComponent: MonoBehaviour
    {
        [Inject(Id = StorageTypes.BuoyBasket)]
        [UsedImplicitly]
        private ItemsStorage _BuoyBasket { get; set; }

        public ItemsStorage Content => _BuoyBasket;
    }
}
