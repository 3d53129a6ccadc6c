using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class FridgeComponent: MonoBehaviour
    {
        /// <summary>
        /// Injected by id, so a Fridge storage preset must exist in the active storage set.
        /// </summary>
        [Inject(Id = StorageTypes.Fridge)]
        [UsedImplicitly]
        private ItemsStorage _Fridge { get; set; }

        public ItemsStorage Content => _Fridge;
    }
}
