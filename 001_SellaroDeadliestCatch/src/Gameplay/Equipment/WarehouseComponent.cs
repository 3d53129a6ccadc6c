using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Equipment;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class WarehouseComponent: MonoBehaviour
    {
        /// <summary>
        /// Injected by id, so a Warehouse storage preset must exist in the active storage set.
        /// </summary>
        [Inject(Id = StorageTypes.Warehouse)]
        [UsedImplicitly]
        private ItemsStorage _Warehouse { get; set; }

        public ItemsStorage Content => _Warehouse;
    }
}
