/*
 * Item storage for crew tasks, keyed by EntityType into lists of IItem, with put and take
 * operations and an event for each.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using static Sellaro.DeadliestCatch.GameData.Equipment.ItemsStorage;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageableStorage
    {
        public event EventHandler<ItemPutArgs> ItemPut;
        public event EventHandler<ItemTakenArgs> ItemTaken;
        public Dictionary<EntityType, List<IItem>> Content { get; }
        /// <summary>
        /// Taking names the item kind and returns a specific IItem through an out parameter;
        /// putting needs only the item.
        /// </summary>
        public bool TryTakeItem(EntityType item, out IItem itemData);
        public bool TryPutItem(IItem itemData);
    }
}
