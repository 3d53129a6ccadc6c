/*
 * Adds an inspector button that takes a buoy from the storage Zenject injects under the BuoyBasket
 * id. The nested TaskManageableBasket is an ITaskManageableStorage that never holds items: every
 * take reports success, raises ItemTaken with a null item, logs the requested type and hands back
 * null.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Equipment;
using static Sellaro.DeadliestCatch.GameData.Equipment.ItemsStorage;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public partial class DebugTaskManageableBasket : MonoBehaviour
    {
        /// <summary>
        /// Filled by Zenject from the binding registered under StorageTypes.BuoyBasket, so it must
        /// be injected before the button is pressed.
        /// </summary>
        [Inject(
            Id = StorageTypes.BuoyBasket)]
        [UsedImplicitly] private ITaskManageableStorage _TaskManageableBasket;

        [Button]
        private void DebugTakeBuoy()
        {
            // The success flag and the taken item are both discarded; the button exists only to
            // trigger the storage's side effects.
            _TaskManageableBasket.TryTakeItem(EntityType.Buoy, out IItem item);
        }

        public partial class TaskManageableBasket : ITaskManageableStorage
        {
            /// <inheritdoc cref="ItemsStorage.ItemPut"/>
            public event EventHandler<ItemsStorage.ItemPutArgs> ItemPut;
            /// <inheritdoc cref="ItemsStorage.ItemTaken"/>
            /// <seealso cref="ItemsStorage.ItemTaken"/>
            public event EventHandler<ItemsStorage.ItemTakenArgs> ItemTaken;
            
            public bool TryTakeItem(EntityType item, out IItem itemData)
            {
                // Always returns true, whatever the entity type, and the item passed out is
                // TakeBuoy's result, which is always null.
                itemData = TakeBuoy(item);
                return true;
            }

            public IItem TakeBuoy(EntityType item)
            {
                // Subscribers receive ItemTakenArgs built from null, so any handler of this
                // storage's events must cope with a missing item.
                ItemTaken?.Invoke(this, new ItemsStorage.ItemTakenArgs(null));
                Debug.Log("Item taken: " + item);
                return null;
            }
        }
    }
}
