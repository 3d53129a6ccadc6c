/*
 * Lets a developer trigger an item take from the fridge storage in the inspector. The component
 * receives a storage bound under the StorageTypes.Fridge id, and its button asks that storage for
 * herring bait. The nested TaskManageableStorage answers every take the same way: it raises
 * ItemTaken with a null item, logs the requested type, returns null and still reports success.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableFridge : MonoBehaviour
    {
        /// <summary>
        /// The Zenject binding must use the same StorageTypes.Fridge id, or this field is not
        /// filled.
        /// </summary>
        [Inject(Id = StorageTypes.Fridge), UsedImplicitly] private ITaskManageableStorage _TaskManageableStorage;
        
        
        
        
        [Sirenix.OdinInspector.Button]
        private void DebugTakeItem()
        {
            // The out result is discarded with a discard.
            _TaskManageableStorage.TryTakeItem(EntityType.HerringBait, out _);
        }
        
        
        #region Internal classes

        public class TaskManageableStorage : ITaskManageableStorage
        {

            #region Implementation of ITaskManageableStorage

            public Dictionary<EntityType, List<IItem>> Content => throw new NotImplementedException();

            public event EventHandler<GameData.Equipment.ItemsStorage.ItemPutArgs> ItemPut;
            public event EventHandler<GameData.Equipment.ItemsStorage.ItemTakenArgs> ItemTaken;

            public bool TryTakeItem(EntityType item, out IItem itemData)
            {
                // itemData is always null here even though true is returned, so callers must not
                // assume a non-null item on success.
                itemData = TakeItem(item);
                return true;
            }

            public IItem TakeItem(EntityType item)
            {
                ItemTaken?.Invoke(this, new GameData.Equipment.ItemsStorage.ItemTakenArgs(null));

                Debug.Log("Item taken: " + item);

                return null;
            }

            public bool TryPutItem(IItem itemData)
            {
                throw new NotImplementedException();
            }

            #endregion
        }

        #endregion
        
    }
}
