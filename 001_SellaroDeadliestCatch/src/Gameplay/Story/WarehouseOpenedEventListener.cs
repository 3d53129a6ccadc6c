/*
 * Reports openings of the storage injected under the Warehouse id to the story journal as
 * OpenItemStorage. The field is filled by Zenject only after construction, so the handler is
 * attached in Initialize and detached in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class WarehouseOpenedEventListener : StoryEventListener<ItemsStorage.Opened>, IInitializable, IDisposable
    {
        /// <summary>
        /// The id selects the warehouse binding; the fridge and buoy basket listeners report the
        /// same story identifier for their storages.
        /// </summary>
        [Inject(Id = StorageTypes.Warehouse), UsedImplicitly]
        private ItemsStorage _Warehouse;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _Warehouse.OnItemStorageOpened += OnWarehouseOpened;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Warehouse.OnItemStorageOpened -= OnWarehouseOpened;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.OpenItemStorage;

        private void OnWarehouseOpened(object sender, ItemsStorage.Opened args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
