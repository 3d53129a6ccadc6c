/*
 * Story task that completes when an item of the configured entity type is put into storage. Which
 * storage received the item is not checked here.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на положит предмет в хранилище
    /// </summary>
    [Serializable] 
    public sealed class PutItemIntoStorageStoryTask : StoryTask<ItemsStorage.ItemPutArgs>
    {
        [InfoBox("Make sure this EntityType is correct for StorageType", InfoMessageType.Info)]
        [SerializeField] private EntityType _ItemType;

        internal override void Notify(ItemsStorage.ItemPutArgs args)
        {
            // Only the type is compared. Puts of other item types are ignored.
            if (_ItemType == args.ItemPut.Type)
                Complete();
        }
    }
}
