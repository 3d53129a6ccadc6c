/*
 * Story task that completes when an item of the configured entity type is taken from storage. The
 * storage it came from is not checked.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на взятие предмета из хранилища
    /// </summary>
    [Serializable]
    public sealed class TakeItemFromItemStorageStoryTask : StoryTask<ItemsStorage.ItemTakenArgs>
    {
        [InfoBox("Make sure this EntityType is correct for StorageType", InfoMessageType.Info)]
        [SerializeField] private EntityType _ItemType;
        
        internal override void Notify(ItemsStorage.ItemTakenArgs args)
        {
            // Items of other types are ignored, not counted.
            if (_ItemType == args.ItemTaken.Type)
                Complete();
        }
    }
}
