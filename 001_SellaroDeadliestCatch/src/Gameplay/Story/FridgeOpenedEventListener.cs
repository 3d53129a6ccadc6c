/*
 * Reports openings of the storage injected under the Fridge id to the story journal as
 * OpenItemStorage. Because the field is filled by Zenject after construction, the handler can only
 * be attached in Initialize; Dispose detaches it.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class FridgeOpenedEventListener : StoryEventListener<ItemsStorage.Opened>, IInitializable, IDisposable
    {
        /// <summary>
        /// The Fridge id selects this storage; buoy basket and warehouse openings share the same
        /// story identifier through their own listeners.
        /// </summary>
        [Inject(Id = StorageTypes.Fridge), UsedImplicitly]
        private ItemsStorage _Fridge;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _Fridge.OnItemStorageOpened += OnFridgeOpened;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _Fridge.OnItemStorageOpened -= OnFridgeOpened;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.OpenItemStorage;

        private void OnFridgeOpened(object sender, ItemsStorage.Opened args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
