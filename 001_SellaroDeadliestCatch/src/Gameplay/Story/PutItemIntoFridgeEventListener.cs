/*
 * Reports items put into the storage injected under the Fridge id to the story journal as
 * PutItemIntoStorage. Since Zenject fills the field after construction, subscribing waits for
 * Initialize; Dispose undoes it.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class PutItemIntoFridgeEventListener : StoryEventListener<ItemsStorage.ItemPutArgs>, IInitializable, IDisposable
    {
        [Inject(Id = StorageTypes.Fridge), UsedImplicitly]
        private ItemsStorage _Fridge;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _Fridge.ItemPut += OnItemPut;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Fridge.ItemPut -= OnItemPut;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.PutItemIntoStorage;

        /// <summary>
        /// This listener is reported as sender; the storage's arguments are forwarded unchanged.
        /// </summary>
        private void OnItemPut(object sender, ItemsStorage.ItemPutArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
