/*
 * Binds one ItemsStorage per storage preset, using the story presets in the tutorial and the
 * regular presets otherwise. It also binds a storage initializer and a factory that builds
 * container entries from a prefab. After a one-second delay it resolves three known storages into
 * fields that serve only as an inspector preview in play mode.
 */
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class StorageInstaller: MonoInstaller
    {
        [Inject] private InitialValues _InitialValues;

        [SerializeField] private GameObject _StorageContainerEntryPrefab;
        
        #region Preview

        [HideLabel, InlineProperty, BoxGroup("Preview")]
        [ShowInInspector, HideInEditorMode, FoldoutGroup("Preview/Buoy Basket")]
        private ItemsStorage _BuoyBasket;
        
        [HideLabel, InlineProperty, BoxGroup("Preview")]
        [ShowInInspector, HideInEditorMode, FoldoutGroup("Preview/Fridge")]
        private ItemsStorage _Fridge;
        
        [HideLabel, InlineProperty, BoxGroup("Preview")]
        [ShowInInspector, HideInEditorMode, FoldoutGroup("Preview/Warehouse")]
        private ItemsStorage _Warehouse;

        #endregion

        public override void InstallBindings()
        {
            foreach (StoragePreset preset in _InitialValues.IsTutorial ? GameDatabase.Instance.StoryStorages.QueryAllStorages() : GameDatabase.Instance.Storages.QueryAllStorages())
            {
                // Each preset's storage is created once under its type id. The next three bindings
                // alias that same instance, using FromResolve so no second instance is made: as
                // ITaskManageableStorage by id, as all of its interfaces, and as an unnamed
                // ItemsStorage.
                Container.Bind<ItemsStorage>().WithId(preset.Type).AsCached().WithArguments(preset).NonLazy();
                Container.Bind<ITaskManageableStorage>().WithId(preset.Type).To<ItemsStorage>().FromResolve(preset.Type);
                Container.BindInterfacesTo<ItemsStorage>().FromResolve(preset.Type);
                Container.Bind<ItemsStorage>().FromResolve(preset.Type);
            }
            
            Container.BindInterfacesAndSelfTo<StorageInitializer>().AsSingle().NonLazy();
            Container.BindFactory<StorageContainerEntry, StorageContainerEntryFactory>().FromComponentInNewPrefab(_StorageContainerEntryPrefab);

            // Skipped during Zenject validation, when no real objects are built.
            if (Container.IsValidating)
            {
                return;
            }

            // Resolved after one second. The buoy basket, fridge and warehouse ids must all have
            // presets bound, otherwise ResolveId throws.
            Timing.CallDelayed(1.0f, () =>{
                _BuoyBasket = Container.ResolveId<ItemsStorage>(StorageTypes.BuoyBasket);
                _Fridge = Container.ResolveId<ItemsStorage>(StorageTypes.Fridge);
                _Warehouse = Container.ResolveId<ItemsStorage>(StorageTypes.Warehouse);
            });
        }

        public class StorageContainerEntryFactory : PlaceholderFactory<StorageContainerEntry>
        {
        }
    }
}
