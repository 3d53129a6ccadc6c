/*
 * Fills storages with their starting items when the container initializes. For each injected
 * storage not yet flagged as initialized, it looks up the preset for the storage type in
 * GameDatabase. When that preset has a StartingItemsPreset extension, it creates ItemCount items
 * per entry from the entry's state through ObjectFactory and puts them into the storage.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.Systems;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    public class StorageInitializer : IInitializable
    {
        private readonly List<ItemsStorage> _Storages;
        private readonly ObjectFactory _ObjectFactory;

        [UsedImplicitly]
        public StorageInitializer(List<ItemsStorage> storages, ObjectFactory objectFactory)
        {
            _Storages = storages;
            _ObjectFactory = objectFactory;
        }

        [UsedImplicitly]
        public void Initialize()
        {
            foreach (var storage in _Storages)
            {
                // The flag is tested first, so flagged storages skip the database lookup. This
                // method never sets the flag itself.
                if (!storage.__TemporaryWasInitialized && GameDatabase.Instance.Storages.QueryPresetWithType(storage.Type).TryQueryExtension(out StartingItemsPreset preset))
                {
                    foreach (var entry in preset.Entries)
                    {
                        for (int i = 0; i < entry.ItemCount; i++)
                        {
                            var item = _ObjectFactory.Create<IItem>(entry.State);
                            // A rejected item is only logged, and the loop continues with the next
                            // one.
                            if (!storage.TryPut(item)) Debug.LogError($"Cannot put {item.State.EntityType.Name}to {storage.Type}");
                        }
                    }
                }
            }
        }
    }
}
