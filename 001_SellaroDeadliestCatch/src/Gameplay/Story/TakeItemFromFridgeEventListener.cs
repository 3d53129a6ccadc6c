/*
 * Reports items taken out of the storage injected under the Fridge id to the story journal as
 * TakeItemFromStorage. The field is filled after construction, so the handler is attached in
 * Initialize and detached in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class TakeItemFromFridgeEventListener : StoryEventListener<ItemsStorage.ItemTakenArgs>, IInitializable, IDisposable
    {
        /// <summary>
        /// The Fridge id chooses this storage from the ItemsStorage bindings; the buoy basket and
        /// warehouse listeners use their own ids.
        /// </summary>
        [Inject(Id = StorageTypes.Fridge), UsedImplicitly]
        private ItemsStorage _Fridge;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _Fridge.ItemTaken += FridgeOnItemTaken;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Fridge.ItemTaken -= FridgeOnItemTaken;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.TakeItemFromStorage;

        private void FridgeOnItemTaken(object sender, ItemsStorage.ItemTakenArgs args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
