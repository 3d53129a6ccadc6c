/*
 * Reports items taken out of the storage injected under the Warehouse id to the story journal as
 * TakeItemFromStorage. Because Zenject injects the field after construction, the ItemTaken handler
 * is attached in Initialize and removed in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class TakeItemFromWarehouseEventListener : StoryEventListener<ItemsStorage.ItemTakenArgs>, IInitializable, IDisposable
    {
        [Inject(Id = StorageTypes.Warehouse), UsedImplicitly]
        private ItemsStorage _Warehouse;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _Warehouse.ItemTaken += WarehouseOnItemTaken;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Warehouse.ItemTaken -= WarehouseOnItemTaken;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.TakeItemFromStorage;

        /// <summary>
        /// This listener stands in as sender; the storage's arguments are passed through unchanged
        /// for the journal to inspect.
        /// </summary>
        private void WarehouseOnItemTaken(object sender, ItemsStorage.ItemTakenArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
