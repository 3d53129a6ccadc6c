/*
 * Reports items put into the storage injected under the Warehouse id to the story journal as
 * PutItemIntoStorage. The field is only set after construction, so the ItemPut handler is attached
 * in Initialize and removed in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class PutItemIntoWarehouseEventListener : StoryEventListener<ItemsStorage.ItemPutArgs>, IInitializable, IDisposable
    {
        /// <summary>
        /// The id picks the warehouse binding; the same story identifier is also raised by the
        /// fridge and buoy basket listeners.
        /// </summary>
        [Inject(Id = StorageTypes.Warehouse), UsedImplicitly]
        private ItemsStorage _Warehouse;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _Warehouse.ItemPut += OnItemPut;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Warehouse.ItemPut -= OnItemPut;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PutItemIntoStorage;

        private void OnItemPut(object sender, ItemsStorage.ItemPutArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
