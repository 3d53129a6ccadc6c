/*
 * Accepts every item without keeping it: TryPutItem raises ItemPut and logs the item, while
 * Content stays empty.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public partial class DebugTaskManageableBasket
    {
        public partial class TaskManageableBasket
        {
            /// <summary>
            /// The debug basket keeps nothing, so its content stays empty.
            /// </summary>
            public Dictionary<EntityType, List<IItem>> Content { get; } = new Dictionary<EntityType, List<IItem>>();

            public bool TryPutItem(IItem itemData)
            {
                // The item is never stored, so ItemPut listeners see a put that Content never
                // shows.
                ItemPut?.Invoke(this, new ItemsStorage.ItemPutArgs(itemData));
                Debug.Log("Item put: " + itemData);
                // Returns true in every case, so callers never keep an item they meant to put
                // here.
                return true;
            }
        }
    }
}
