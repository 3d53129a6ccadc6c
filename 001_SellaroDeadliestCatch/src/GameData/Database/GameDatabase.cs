/*
 * Singleton asset that gathers the game's sub-databases (constants, items, storages, story
 * storages and pricing) behind read-only properties. Other code reaches it as
 * GameDatabase.Instance, as StorageInitializer does when it looks up storage presets.
 */
using Sellaro.Core;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Database
{
    using Equipment;
    using Sirenix.OdinInspector;

    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Database/Game Database")]
    public sealed class GameDatabase : ScriptableObjectSingleton<GameDatabase>
    {
        [SerializeField] private ConstantsDatabase _ConstantsDatabase;
        [SerializeField] private ItemsDatabase _ItemsDatabase;
        [SerializeField] private StoragesDatabase _StoragesDatabase;
        /// <summary>
        /// Same type as _StoragesDatabase but a separate asset, read through StoryStorages.
        /// </summary>
        [SerializeField] private StoragesDatabase _StoryStoragesDatabase;
        [SerializeField] private PricingDatabase _PricingDatabase;

        public ConstantsDatabase Constants => _ConstantsDatabase;
        public ItemsDatabase Items => _ItemsDatabase;
        public StoragesDatabase Storages => _StoragesDatabase;
        public StoragesDatabase StoryStorages => _StoryStoragesDatabase;

        public PricingDatabase Pricing => _PricingDatabase;
    }
}
