/*
 * Reports openings of the storage bound under the BuoyBasket id to the story journal as
 * OpenItemStorage events. Zenject fills injected fields only after construction, so the handler is
 * attached in Initialize instead of the constructor and is detached in Dispose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using JetBrains.Annotations;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public class BuoyBasketOpenedEventListener : StoryEventListener<ItemsStorage.Opened>, IInitializable, IDisposable
    {
        /// <summary>
        /// The Id picks this ItemsStorage binding out of the others; the fridge and warehouse
        /// listeners inject the same type under their own ids.
        /// </summary>
        [Inject(Id = StorageTypes.BuoyBasket), UsedImplicitly]
        private ItemsStorage _BuoyBasket;

        #region IInitializable
        void IInitializable.Initialize()
        {
            _BuoyBasket.OnItemStorageOpened += OnBuoyBasketOpened;
        }
        #endregion

        #region IDisposable
        void IDisposable.Dispose()
        {
            _BuoyBasket.OnItemStorageOpened -= OnBuoyBasketOpened;
        }
        #endregion

        protected override StoryEventIdentifier _AssignedStoryEvent => StoryEventIdentifier.OpenItemStorage;

        private void OnBuoyBasketOpened(object sender, ItemsStorage.Opened args)
        {
            NotifyStoryJournal(this, args);
        }
    }
}
