/*
 * Read-only inputs for the storage window: the header text, the storage to list, and a selection
 * callback that receives an entity type and an item index. FormerlySerializedAs lets data saved
 * under the former field names load into these private fields. The values are set only in the
 * constructor.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.GameData.Equipment;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    [Serializable]
    public sealed class StorageContainerProperties : WindowProperties
    {
        [SerializeField, FormerlySerializedAs("Header")]
        private string _Header;

        [SerializeField, FormerlySerializedAs("Storage")]
        private ItemsStorage _Storage;

        public readonly Action<EntityType, int> OnSelected;

        public string Header => _Header;
        public ItemsStorage Storage => _Storage;

        public StorageContainerProperties(string header, ItemsStorage storage, Action<EntityType, int> onSelected)
        {
            _Header = header;
            _Storage = storage;
            OnSelected = onSelected;
        }
    }
}
