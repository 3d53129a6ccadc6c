using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на открытие хранилища
    /// </summary>
    [Serializable]
    public sealed class OpenItemStorageStoryTask : StoryTask<ItemsStorage.Opened>
    {
        /// <summary>
        /// То какое хранилище нужно открыть чтобы выполнить квест
        /// </summary>
        [SerializeField] private StorageTypes _StorageTypes;

        internal override void Notify(ItemsStorage.Opened args)
        {
            // Only the configured storage type completes; opening any other storage is ignored.
            if (args.StorageType == _StorageTypes)
                Complete();
        }
    }
}
